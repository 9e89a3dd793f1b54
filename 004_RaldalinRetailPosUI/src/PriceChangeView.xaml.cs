/*
 * Changes the selling price of one item, either by typing a new price or by entering a discount in
 * tenths that is applied to the reference Price. One of the three Set overloads must run first. It
 * fills the bound properties, stores the starting total in amount and pushes the price into
 * RetailPriceDecimal. Edits to RetailPrice or Num recompute Amount through CalResult. Enter_Click
 * validates the input, hands a ShoppingCartItemRequestModel to ChangePrice_CallBack and navigates
 * to PayNullView, as Close, Cancel and Esc also do.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using System;
using System.Linq;
using System.Windows;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 临时改价详情
    /// </summary>
    public partial class PriceChangeView
    {
        /// <summary>
        /// Holds the ProductModel passed to Set(ProductModel). The other overloads set it to null,
        /// which makes Enter_Click take the SKU id and barcode from ProductSkuId and Code instead.
        /// </summary>
        private ProductModel viewModel = new ProductModel();

        /// <summary>
        /// 构造函数
        /// </summary>
        public PriceChangeView()
        {
            InitializeComponent();

            Loaded += (s, e) =>
            {
                // The view opens in price mode: the amount radio is checked, and the price box is
                // focused with its text selected so that typing replaces it.
                RbAmount.IsChecked = true;
                RetailPriceDecimal.TbMoney.Focus();
                RetailPriceDecimal.TbMoney.SelectAll();

                IsAlive = true;

                // ReloadShopCart gets false on load and true on unload, bracketing the time the
                // view is shown.
                ErpEventCenter.ReloadShopCart(false);
            };

            Unloaded += (s, e) =>
            {
                IsAlive = false;

                ErpEventCenter.ReloadShopCart(true);
            };

            KeyEventCenter.EscPressed += (s, e) =>
            {
                // The Esc subscription stays after unloading; IsAlive keeps a hidden instance from
                // cancelling.
                if (IsAlive == false) return;

                this.Cancel_Click(null, null);
            };
        }

        private bool IsAlive { get; set; }

        /// <summary>
        /// Records RetailPrice as each Set overload loaded it.
        /// </summary>
        public decimal IniPrice { get; set; }

        /// <summary>
        /// 设置数据
        /// </summary>
        /// <param name="productModel"></param>
        public void Set(ProductModel productModel)
        {
            // From a product, both inputs are editable and Stack_Original and StackTab are
            // collapsed.
            TbDiscount.IsReadOnly = false;
            RetailPriceDecimal.TbMoney.IsReadOnly = false;
            this.Stack_Original.Visibility = Visibility.Collapsed;
            this.StackTab.Visibility = Visibility.Collapsed;

            //set data
            viewModel = productModel;
            // Only the first SKU is used; ProductSkus must hold at least one entry, or reading Id
            // on the next line throws.
            var sku = productModel.ProductSkus.FirstOrDefault();
            this.ProductSkuId = productModel.ProductSkus.FirstOrDefault().Id;
            GoodName = productModel.ProductName;
            Code = sku.BarCode;
            // Each price is formatted with "f2" and parsed back to round it to two decimals, e.g.
            // a SysPrice of 12.3456 becomes 12.35. Price, RetailPrice and Amount all start at that
            // value, with Num 1.
            Price = decimal.Parse(sku.SysPrice.ToString("f2"));
            Unit = sku.UnitName;
            RetailPrice = decimal.Parse(sku.SysPrice.ToString("f2"));
            Num = 1;
            Amount = decimal.Parse(sku.SysPrice.ToString("f2"));
            // amount keeps this starting total so the radio buttons can restore Amount later.
            amount = Amount;
            IniPrice = RetailPrice;


            // The price input control is filled as text, which is what the user edits.
            RetailPriceDecimal.Amount = RetailPrice.ToString("f2");
        }

        /// <summary>
        /// 设置数据
        /// </summary>
        /// <param name="cartItem"></param>
        public void Set(CartItem cartItem)
        {
            if (Api.LoginService.CurrentLoginUserInfo.IsShopowner)
            {
                TbDiscount.IsReadOnly = false;
                RetailPriceDecimal.TbMoney.IsReadOnly = false;
            }
            else
            {
                TbDiscount.IsReadOnly = false;
                RetailPriceDecimal.TbMoney.IsReadOnly = false;
            }

            // From a cart line, both Stack_Original and StackTab are shown.
            this.Stack_Original.Visibility = Visibility.Visible;
            this.StackTab.Visibility = Visibility.Visible;

            //set data
            viewModel = null;
            ProductSkuId = cartItem.ProductSkuId;
            GoodName = cartItem.GoodName;
            Code = cartItem.Code;
            Price = decimal.Parse(cartItem.SysPrice.ToString("f2"));
            Unit = cartItem.Unit;
            RetailPrice = decimal.Parse(cartItem.SysPrice.ToString("f2"));
            Num = cartItem.Qty;
            // The starting total is the cart price times the cart quantity, rounded to two
            // decimals, e.g. 9.99 × 3 = 29.97.
            var r = RetailPrice * Num;
            Amount = decimal.Parse(r.ToString("f2"));
            amount = Amount;
            IniPrice = RetailPrice;

            RetailPriceDecimal.Amount = RetailPrice.ToString("f2");
        }

        /// <summary>
        /// 设置数据
        /// </summary>
        /// <param name="productSkuListModel"></param>
        public void Set(ProductSkuListModel productSkuListModel)
        {
            TbDiscount.IsReadOnly = false;
            RetailPriceDecimal.TbMoney.IsReadOnly = false;
            // Here Stack_Original is shown and StackTab is collapsed.
            this.Stack_Original.Visibility = Visibility.Visible;
            this.StackTab.Visibility = Visibility.Collapsed;
            //set data
            viewModel = null;
            ProductSkuId = productSkuListModel.ProductSkuId;
            GoodName = productSkuListModel.ProductName;
            Code = productSkuListModel.BarCode;
            Price = decimal.Parse(productSkuListModel.SysPrice.ToString("f2"));
            Unit = productSkuListModel.UnitName;
            // RetailPrice starts at MemberPrice while Price keeps SysPrice, and Price is the
            // ceiling checked in Enter_Click. For example, SysPrice 20 and MemberPrice 18 open at
            // 18.00 with a limit of 20.00.
            RetailPrice = decimal.Parse(productSkuListModel.MemberPrice.ToString("f2"));
            Num = 1;
            Amount = decimal.Parse(productSkuListModel.MemberPrice.ToString("f2"));
            amount = Amount;
            IniPrice = RetailPrice;

            RetailPriceDecimal.Amount = RetailPrice.ToString("f2");
        }
        #region 属性注入

        /// <summary>
        /// Dependency property
        /// </summary>
        public static DependencyProperty PriceProperty = DependencyProperty.Register("Price", typeof(decimal), typeof(PriceChangeView), new PropertyMetadata(0M));
        public decimal Price
        {
            get
            {
                return (decimal)GetValue(PriceProperty);
            }
            set
            {
                SetValue(PriceProperty, value);
            }
        }

        /// <summary>
        /// The total captured by Set; RbAmount_Click and RbDiscount_Click copy it back into Amount.
        /// </summary>
        public decimal amount { get; set; }

        /// <summary>
        /// Dependency property
        /// </summary>
        public static DependencyProperty RetailPriceProperty = DependencyProperty.Register("RetailPrice", typeof(decimal), typeof(PriceChangeView), new PropertyMetadata(0M));
        public decimal RetailPrice
        {
            get
            {
                return (decimal)GetValue(RetailPriceProperty);
            }
            set
            {
                SetValue(RetailPriceProperty, value);
            }
        }

        /// <summary>
        /// Dependency property
        /// </summary>
        public static DependencyProperty NumProperty = DependencyProperty.Register("Num", typeof(decimal), typeof(PriceChangeView), new PropertyMetadata(0M));
        public decimal Num
        {
            get
            {
                return (decimal)GetValue(NumProperty);
            }
            set
            {
                SetValue(NumProperty, value);
            }
        }

        /// <summary>
        /// Dependency property
        /// </summary>
        public static DependencyProperty AmountProperty = DependencyProperty.Register("Amount", typeof(decimal), typeof(PriceChangeView), new PropertyMetadata(0M));
        public decimal Amount
        {
            get
            {
                return (decimal)GetValue(AmountProperty);
            }
            set
            {
                SetValue(AmountProperty, value);
            }
        }

        /// <summary>
        /// Dependency property
        /// </summary>
        public static DependencyProperty UnitProperty = DependencyProperty.Register("Unit", typeof(string), typeof(PriceChangeView), new PropertyMetadata(""));
        public string Unit
        {
            get
            {
                return (string)GetValue(UnitProperty);
            }
            set
            {
                SetValue(UnitProperty, value);
            }
        }

        /// <summary>
        /// Defaults to "100", the same value RbDiscount_Click resets it to.
        /// </summary>
        public static DependencyProperty DiscountRateProperty = DependencyProperty.Register("DiscountRate", typeof(string), typeof(PriceChangeView), new PropertyMetadata("100"));
        public string DiscountRate
        {
            get
            {
                return (string)GetValue(DiscountRateProperty);
            }
            set
            {
                SetValue(DiscountRateProperty, value);
            }
        }

        /// <summary>
        /// Dependency property
        /// </summary>
        public static DependencyProperty GoodNameProperty = DependencyProperty.Register("GoodName", typeof(string), typeof(PriceChangeView), new PropertyMetadata("商品名"));
        public string GoodName
        {
            get
            {
                return (string)GetValue(GoodNameProperty);
            }
            set
            {
                SetValue(GoodNameProperty, value);
            }
        }

        /// <summary>
        /// Dependency property
        /// </summary>
        public static DependencyProperty CodeProperty = DependencyProperty.Register("Code", typeof(string), typeof(PriceChangeView), new PropertyMetadata("商品码"));
        public string Code
        {
            get
            {
                return (string)GetValue(CodeProperty);
            }
            set
            {
                SetValue(CodeProperty, value);
            }
        }

        /// <summary>
        /// Dependency property
        /// </summary>
        public static DependencyProperty ProductSkuIdProperty = DependencyProperty.Register("ProductSkuId", typeof(long), typeof(PriceChangeView), new PropertyMetadata(0L));
        public long ProductSkuId
        {
            get
            {
                return (long)GetValue(ProductSkuIdProperty);
            }
            set
            {
                SetValue(ProductSkuIdProperty, value);
            }
        }
        #endregion

        #region Event

        /// <summary>
        /// Assigned by whoever opens the view. Enter_Click invokes it once per successful confirm;
        /// if it is null, no request is sent but the view still navigates away.
        /// </summary>
        internal Action<ShoppingCartItemRequestModel> ChangePrice_CallBack;

        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Enter_Click(object sender, RoutedEventArgs e)
        {
            // The checks run in order and stop at the first failure: a non-positive price, then a
            // price above Price, then a non-positive quantity.
            if (RetailPrice <= 0)
            {
                MessageCenter.ShowMessage(NoticeDatas.TipChangePriceBelowZero);
                return;
            }

            // A Price of 0 turns the ceiling off, so any positive RetailPrice passes. With Price
            // 20.00, 20.01 is rejected and 20.00 is accepted.
            if (Price > 0 && RetailPrice > Price)
            {
                MessageCenter.ShowMessage(NoticeDatas.TipChangePrice);
                return;
            }
            if (Num <= 0)
            {
                MessageCenter.ShowMessage(NoticeDatas.TipQtyBelowZero);
                return;
            }
            ShoppingCartItemRequestModel model = new ShoppingCartItemRequestModel();
            // With a ProductModel, its first SKU supplies the id and barcode; otherwise the values
            // loaded by the other overloads are used. Both branches send RetailPrice, Num and
            // product type Normal.
            if (viewModel != null)
            {
                var sku = viewModel.ProductSkus.FirstOrDefault();
                model.ProductType = EOrderProductType.Normal;
                model.ProductSkuId = sku.Id;
                model.BarCode = sku.BarCode;
                model.ChangePrice = RetailPrice;
                model.Num = Num;
            }
            else
            {
                model.ProductType = EOrderProductType.Normal;
                model.ProductSkuId = ProductSkuId;
                model.BarCode = Code;
                model.ChangePrice = RetailPrice;
                model.Num = Num;
            }
            // IsFromChange marks the request as coming from this price change.
            model.IsFromChange = true;
            ChangePrice_CallBack?.Invoke(model);
            NavService.NavigateToPage<PayNullView>();
        }

        private void Close_Click(object sender, EventArgs e)
        {
            // ShoppingCartView's static IsAlive is set back to true before leaving.
            ShoppingCartView.IsAlive = true;
            NavService.NavigateToPage<PayNullView>();
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Does the same as Close_Click, and Esc also ends up here: ShoppingCartView.IsAlive
            // becomes true, then the view navigates to PayNullView.
            ShoppingCartView.IsAlive = true;

            NavService.NavigateToPage<PayNullView>();

        }

        public static object[] GetViews()
        {
            return new object[]
            {
                new RegionView<PayLayout>("PayRegion", "PayLayout"),//底部             
                CurrentView()
            };
        }

        public static object CurrentView()
        {
            return new RegionView<PriceChangeView>("PayContent", "PriceChangeView");
        }
        #endregion

        #region 加减乘除

        private void TbWeight_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                // Enter moves focus to BtnEnter instead of confirming directly.
                this.BtnEnter.Focus();
            }
        }

        private void CalResult()
        {
            // Amount is RetailPrice × Num rounded to two decimals, e.g. 12.5 × 1.5 = 18.75. Both
            // ValueChanged handlers call this.
            var r = RetailPrice * Num;
            Amount = decimal.Parse(r.ToString("f2"));
        }
        #endregion

        private void RetailPrice_ValueChanged(object sender, decimal e)
        {
            CalResult();
        }

        private void Num_ValueChanged(object sender, decimal e)
        {
            CalResult();
        }

        private void RetailPrice_EnterAccepted(object sender, EventArgs e)
        {
            // When the price control accepts Enter, focus moves to BtnEnter.
            this.BtnEnter.Focus();
        }

        private void Discount_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            // Setting Handled to true makes WPF drop the typed character. IsMatchDecimal gives the
            // starting decision from the character and the current text.
            e.Handled = RegexHelper.IsMatchDecimal(e.Text, this.TbDiscount.Text);
            // A leading zero is refused on an empty box.
            if (e.Text == "0" && this.TbDiscount.Text == "")
            {
                e.Handled = true;
            }
            // With a selection, the typed character replaces the selected text, so every earlier
            // rejection is lifted, the regex one included.
            if (this.TbDiscount.SelectedText.Length > 0)
            {
                e.Handled = false;

            }
            else
            {
                // Without a selection, the box holds at most three characters, so "9.5" accepts
                // nothing more.
                if (this.TbDiscount.Text.Length >= 3)
                    e.Handled = true;
                // A value of 10 or more, such as "10", blocks further input. Text that does not
                // parse, such as "" or ".", makes Convert.ToDecimal throw; the exception is
                // swallowed and this check is skipped.
                try
                {
                    if (Convert.ToDecimal(this.TbDiscount.Text) >= 10)
                    {
                        e.Handled = true;
                    }

                }
                catch (Exception)
                {
                }

                // A leading "." is refused on an empty box.
                if (e.Text == "." && this.TbDiscount.Text == "")
                    e.Handled = true;
            }
        }

        private void RbAmount_Click(object sender, RoutedEventArgs e)
        {
            // Switching to price mode puts Price back into the input and restores the starting
            // total. For a ProductSkuListModel that is SysPrice, not the member price the view
            // opened with.
            RetailPriceDecimal.Amount = Price.ToString("f2");
            Amount = amount;
            RetailPriceDecimal.TbMoney.Focus();
            RetailPriceDecimal.TbMoney.SelectAll();
            NewPriceGrid.Visibility = Visibility.Collapsed;
        }

        private void RbDiscount_Click(object sender, RoutedEventArgs e)
        {
            // Switching to discount mode resets DiscountRate to "100" and restores the starting
            // total before a rate is typed.
            DiscountRate = "100";
            Amount = amount;
            TbDiscount.Focus();
            TbDiscount.SelectAll();
            NewPriceGrid.Visibility = Visibility.Collapsed;
        }

        private void TbDiscount_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            if (TbDiscount.Text == "")
                return;

            // The discount is read in tenths of Price: 8 gives a rate of 0.8, so Price 25.00
            // becomes 20.00. Text that does not parse, such as ".", is ignored and leaves the
            // price unchanged.
            try
            {
                var input = Convert.ToDecimal(TbDiscount.Text);
                var rate = Convert.ToDecimal(TbDiscount.Text) / 10;
                // Anything above 10 is clamped. Setting Text to "10" raises TextChanged again, and
                // that second pass computes Price × 1.
                if (rate > 1)
                {
                    TbDiscount.Text = "10";
                    rate = 1;
                    TbDiscount.SelectAll();
                    return;
                }
                var r = Price * rate;
                // The new price goes both to the price input and to TbNewPrice.
                RetailPriceDecimal.Amount = r.ToString("f2");
                TbNewPrice.Text = r.ToString("f2");
                // NewPriceGrid is shown unless the text is exactly "10".
                NewPriceGrid.Visibility = TbDiscount.Text == "10" ? Visibility.Collapsed : Visibility.Visible;
            }
            catch
            {

            }
        }
    }
}
