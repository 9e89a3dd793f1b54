/*
 * A cart line is shown here, built from one sale-order detail record: its price, quantity, total,
 * barcode, unit and spec are copied into dependency properties for the XAML to bind to. After
 * copying, the constructor picks a CartItemType from the detail's product type, any manual price
 * change, and how the copied price compares with the system price. Clicking the row marks it
 * checked, notifies ErpEventCenter, and passes the control to the owner through cartItem_CallBack.
 * Long product names are shortened while the name block is wider than 280.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Common.Enums;
using Raldalin.RetailPos.Interface;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{

    public partial class CartItem : UserControl
    {
        /// <summary>
        /// Each property below is registered as a dependency property so XAML bindings and styles
        /// see changes; the defaults (zero, empty text, null, Normal) apply until the detail
        /// constructor overwrites them.
        /// </summary>
        public static DependencyProperty TotalPriceProperty = DependencyProperty.Register("TotalPrice", typeof(decimal),
           typeof(CartItem), new PropertyMetadata(0M));
        public static DependencyProperty ProductSkuIdProperty = DependencyProperty.Register("ProductSkuId", typeof(long),
           typeof(CartItem), new PropertyMetadata(0L));
        public static DependencyProperty SortProperty = DependencyProperty.Register("Sort", typeof(int),
            typeof(CartItem), new PropertyMetadata(0));
        public static DependencyProperty SysPriceProperty = DependencyProperty.Register("SysPrice", typeof(decimal),
            typeof(CartItem), new PropertyMetadata(0M));
        public static DependencyProperty PriceProperty = DependencyProperty.Register("Price", typeof(decimal),
            typeof(CartItem), new PropertyMetadata(0M));
        public static DependencyProperty OriginalPriceProperty = DependencyProperty.Register("OriginalPrice", typeof(decimal),
            typeof(CartItem), new PropertyMetadata(0M));
        public static DependencyProperty UnitProperty = DependencyProperty.Register("Unit", typeof(string),
            typeof(CartItem), new PropertyMetadata(""));
        public static DependencyProperty CodeProperty = DependencyProperty.Register("Code", typeof(string),
            typeof(CartItem), new PropertyMetadata("商品条码"));
        public static DependencyProperty GoodNameProperty = DependencyProperty.Register("GoodName", typeof(string),
            typeof(CartItem), new PropertyMetadata("商品名称"));
        public static DependencyProperty SpecProperty = DependencyProperty.Register("Spec", typeof(string),
            typeof(CartItem), new PropertyMetadata(""));
        public static DependencyProperty QtyProperty = DependencyProperty.Register("Qty", typeof(decimal),
            typeof(CartItem), new PropertyMetadata(0M));
        public static DependencyProperty ItemTypeProperty = DependencyProperty.Register("ItemType", typeof(bool?),
            typeof(CartItem), new PropertyMetadata(null));
        public static DependencyProperty IsCheckProperty = DependencyProperty.Register("IsCheck", typeof(bool),
           typeof(CartItem), new PropertyMetadata(false));
        public static DependencyProperty CartItemTypeProperty = DependencyProperty.Register("CartItemType", typeof(CartItemType),
          typeof(CartItem), new PropertyMetadata(CartItemType.Normal));

        /// <summary>
        /// Set by the owning list, not in this class; Select_Click invokes it with this control,
        /// and a null value just skips the call.
        /// </summary>
        internal Action<CartItem> cartItem_CallBack;

        public CartItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor so InitializeComponent runs before any property
        /// is assigned.
        /// </summary>
        public CartItem(SaleOrderDetailsModel saleOrderDetailsModel) : this()
        {
            this.ProductSkuId = saleOrderDetailsModel.ProductSkuId;
            this.Sort = saleOrderDetailsModel.Sort;
            this.GoodName = saleOrderDetailsModel.ProductName;
            // Formatting with "f2" and parsing back leaves two decimal places, e.g. a retail price
            // of 3.5 becomes 3.50; OriginalPrice and TotalPrice are normalised the same way.
            this.Price = decimal.Parse(saleOrderDetailsModel.RetailPrice.ToString("f2"));
            this.OriginalPrice = decimal.Parse(saleOrderDetailsModel.SysPrice.ToString("f2"));
            this.Code = saleOrderDetailsModel.BarCode;
            this.Qty = (decimal)Convert.ToDouble(saleOrderDetailsModel.TotalNum);
            this.Unit = saleOrderDetailsModel.UnitName;
            this.TotalPrice = decimal.Parse(saleOrderDetailsModel.TotalAmount.ToString("f2"));
            this.GoodImage = saleOrderDetailsModel.ImageHttpUrl;
            // Unlike OriginalPrice, SysPrice keeps the unrounded value, and GetCartItemType
            // compares Price against it.
            this.SysPrice = saleOrderDetailsModel.SysPrice;
            this.Spec = saleOrderDetailsModel.ProductSkuName;
            // Must run after Price and SysPrice are set, because its Preferential test reads both;
            // zeroing Price below cannot change the result, since gift and points-deduction lines
            // are classified before that test.
            this.GetCartItemType(saleOrderDetailsModel);

            // Gift and points-deduction lines show a price of zero, while OriginalPrice and
            // TotalPrice keep the copied values.
            if (saleOrderDetailsModel.ProductType == EOrderProductType.Give
                || saleOrderDetailsModel.ProductType == EOrderProductType.PointsDeduction)
            {
                this.Price = 0;
            }
        }

        /// <summary>
        /// 图片
        /// </summary>
        public string GoodImage { get; set; }
        /// <summary>
        /// 总价
        /// </summary>
        public decimal TotalPrice
        {
            get { return (decimal)GetValue(TotalPriceProperty); }
            set { SetValue(TotalPriceProperty, value); }

        }
        /// <summary>
        /// ProductSkuId
        /// </summary>
        public long ProductSkuId
        {
            get { return (long)GetValue(ProductSkuIdProperty); }
            set { SetValue(ProductSkuIdProperty, value); }

        }
        /// <summary>
        /// 排序
        /// </summary>
        public int Sort
        {
            get { return (int)GetValue(SortProperty); }
            set { SetValue(SortProperty, value); }

        }
        /// <summary>
        /// 原价
        /// </summary>
        public decimal SysPrice
        {
            get { return (decimal)GetValue(SysPriceProperty); }
            set { SetValue(SysPriceProperty, value); }

        }
        /// <summary>
        /// 价格
        /// </summary>
        public decimal Price
        {
            get { return (decimal)GetValue(PriceProperty); }
            set { SetValue(PriceProperty, value); }
        }
        /// <summary>
        /// 原价（保留两位小数）
        /// </summary>
        public decimal OriginalPrice
        {
            get { return (decimal)GetValue(OriginalPriceProperty); }
            set { SetValue(OriginalPriceProperty, value); }
        }
        /// <summary>
        /// 单位
        /// </summary>
        public string Unit
        {
            get { return (string)GetValue(UnitProperty); }
            set { SetValue(UnitProperty, value); }

        }
        /// <summary>
        /// 条码
        /// </summary>
        public string Code
        {
            get { return (string)GetValue(CodeProperty); }
            set { SetValue(CodeProperty, value); }
        }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string GoodName
        {
            get { return (string)GetValue(GoodNameProperty); }
            set { SetValue(GoodNameProperty, value); }

        }
        /// <summary>
        /// 规格
        /// </summary>
        public string Spec
        {
            get { return (string)GetValue(SpecProperty); }
            set { SetValue(SpecProperty, value); }
        }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal Qty
        {
            get { return (decimal)GetValue(QtyProperty); }
            set { SetValue(QtyProperty, value); }
        }
        /// <summary>
        /// 是否改价
        /// </summary>
        public bool? ItemType
        {
            get { return (bool?)GetValue(ItemTypeProperty); }
            set { SetValue(ItemTypeProperty, value); }
        }
        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsCheck
        {
            get { return (bool)GetValue(IsCheckProperty); }
            set { SetValue(IsCheckProperty, value); }
        }
        /// <summary>
        /// 购物车行项类型
        /// </summary>
        public CartItemType CartItemType
        {
            get { return (CartItemType)GetValue(CartItemTypeProperty); }
            set { SetValue(CartItemTypeProperty, value); }
        }
        /// <summary>
        /// 行项点击事件响应方法
        /// </summary>
        public void Select_Click(object sender, RoutedEventArgs e)
        {
            // IsCheck is set before the event center and the callback run, so both see this row as
            // checked.
            IsCheck = true;
            ErpEventCenter.SetCartItemSelected();
            cartItem_CallBack?.Invoke(this);
        }

        /// <summary>
        /// The first matching branch wins, so product type outranks any price difference: a gift
        /// line with ManuallyChangePrice 5 is still Gift. A Normal line with no manual change,
        /// Price 8.00 and SysPrice 10 becomes Preferential; with Price equal to SysPrice it stays
        /// Normal.
        /// </summary>
        private void GetCartItemType(SaleOrderDetailsModel model)
        {
            if (model.ProductType == EOrderProductType.Give)
                CartItemType = CartItemType.Gift;
            else if (model.ProductType == EOrderProductType.CreditExchangeGoods)
                CartItemType = CartItemType.Credit_Exchange_Goods;
            else if (model.ProductType == EOrderProductType.PointsDeduction)
                CartItemType = CartItemType.Credit_Discoount_Item;
            else if (model.ManuallyChangePrice > 0M)
                CartItemType = CartItemType.Discount;
            else if (Price < SysPrice)
                CartItemType = CartItemType.Preferential;
            else
                CartItemType = CartItemType.Normal;
        }
        /// <summary>
        /// 名称过宽时截取并加省略号
        /// </summary>
        private void GoodName_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Each time the handler fires while the width is above 280, the last four characters
            // are replaced by "...", one net character shorter, e.g. "Fresh Milk 1L" becomes
            // "Fresh Mil...".
            if (TbGoodName.ActualWidth > 280)
            {
                GoodName = GoodName.Substring(0, GoodName.Length - 4) + "...";
            }
        }
    }
}
