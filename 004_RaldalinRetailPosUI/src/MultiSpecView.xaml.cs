/*
 * Product page that lets the cashier pick one value from each specification group, matches the
 * combination to a SKU and passes a one-unit cart request to the owner. Set resets state, fills
 * the header from the product and builds one MultiSpecListModual per group, wiring each group's
 * clicks to SetDic. SetDic records the pick per group, rebuilds the shown title and the
 * comma-joined SpecIds, and once every group has a pick looks up the matching SKU to update price,
 * stock and image. Add_Click checks the picks, invokes multiSpec_CallBack and navigates to
 * PayNullView; Cancel, Close and Esc reset and navigate the same way.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// MultiSpecView.xaml 的交互逻辑
    /// </summary>
    public partial class MultiSpecView : UserControl
    {
        /// <summary>
        /// Product shown by Set; its specification count and SKU list drive the completeness checks
        /// in SetDic and Add_Click.
        /// </summary>
        ProductModel product = new ProductModel();
        /// <summary>
        /// Maps each group's AnotherName to the picked item, null until picked; its enumeration
        /// order sets the order of ids in SpecIds, which has to match how SkuPropertyValId is
        /// stored for the SKU lookup to succeed.
        /// </summary>
        Dictionary<string, SpecItem> Dic = new Dictionary<string, SpecItem>();

        public static DependencyProperty SpecTitleProperty =
                DependencyProperty.Register("SpecTitle", typeof(string), typeof(MultiSpecView), new PropertyMetadata(""));

        public static DependencyProperty GoodImageProperty =
             DependencyProperty.Register("GoodImage", typeof(ImageSource), typeof(MultiSpecView), new PropertyMetadata(ImageHelper.DefaultProductImage));

        public static DependencyProperty GoodNameProperty =
             DependencyProperty.Register("GoodName", typeof(string), typeof(MultiSpecView), new PropertyMetadata(""));
        public static DependencyProperty UnitProperty =
             DependencyProperty.Register("Unit", typeof(string), typeof(MultiSpecView), new PropertyMetadata(""));

        public static DependencyProperty IsDiscountProperty =
            DependencyProperty.Register("IsDiscount", typeof(bool), typeof(MultiSpecView), new PropertyMetadata(false));

        public static DependencyProperty StoreProperty =
            DependencyProperty.Register("Store", typeof(decimal), typeof(MultiSpecView), new PropertyMetadata(decimal.Zero));

        public static DependencyProperty UnitPriceProperty =
            DependencyProperty.Register("UnitPrice", typeof(decimal), typeof(MultiSpecView), new PropertyMetadata(decimal.Zero));

        public static DependencyProperty OriginalPriceProperty =
            DependencyProperty.Register("OriginalPrice", typeof(decimal), typeof(MultiSpecView), new PropertyMetadata(decimal.Zero));

        public string SpecTitle
        {
            get { return (string)GetValue(SpecTitleProperty); }
            set { SetValue(SpecTitleProperty, value); }
        }

        public ImageSource GoodImage
        {
            get { return (ImageSource)GetValue(GoodImageProperty); }
            set { SetValue(GoodImageProperty, value); }
        }

        public string GoodName
        {
            get { return (string)GetValue(GoodNameProperty); }
            set { SetValue(GoodNameProperty, value); }
        }
        public string Unit
        {
            get { return (string)GetValue(UnitProperty); }
            set { SetValue(UnitProperty, value); }
        }
        public bool IsDiscount
        {
            get { return (bool)GetValue(IsDiscountProperty); }
            set { SetValue(IsDiscountProperty, value); }
        }
        public decimal Store
        {
            get { return (decimal)GetValue(StoreProperty); }
            set { SetValue(StoreProperty, value); }
        }
        public decimal UnitPrice
        {
            get { return (decimal)GetValue(UnitPriceProperty); }
            set { SetValue(UnitPriceProperty, value); }
        }
        public decimal OriginalPrice
        {
            get { return (decimal)GetValue(OriginalPriceProperty); }
            set { SetValue(OriginalPriceProperty, value); }
        }

        public MultiSpecView()
        {
            InitializeComponent();
            // Loaded and Unloaded flip IsAlive and call ErpEventCenter.ReloadShopCart with false
            // while this view is shown and true once it is removed.
            Loaded += (s, e) =>
            {
                IsAlive = true;

                ErpEventCenter.ReloadShopCart(false);
            };

            Unloaded += (s, e) =>
            {
                IsAlive = false;

                ErpEventCenter.ReloadShopCart(true);
            };

            // This handler runs for every Esc raised through KeyEventCenter, so IsAlive limits it
            // to times when this view is loaded.
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive)
                    return;
                Cancel_Click(null, null);
            };
        }

        /// <summary>
        /// 页面是否显示
        /// </summary>
        bool IsAlive { get; set; }

        /// <summary>
        /// productSkuModel is reset to a new empty model rather than null; it is the SpecIds checks
        /// in Add_Click that reject an empty selection.
        /// </summary>
        public void Init()
        {
            product = new ProductModel();
            Dic = new Dictionary<string, SpecItem>();
            productSkuModel = new ProductSkuModel();
            SpecIds = "";
        }

        public void Set(ProductModel productModel)
        {

            // Init runs first so picks and the SKU from a previously shown product do not carry
            // over.
            Init();

            product = productModel;
            SpecTitle = "";
            GoodImage = ImageHelper.GetRemoteImage(productModel.ImageUrl);
            GoodName = productModel.ProductName;
            Unit = productModel.UnitName;
            // Until a full combination is picked, the header shows stock summed over all SKUs and
            // the product-level SysPrice.
            Store = productModel.ProductSkus.Sum(o => o.StockNum);
            // Formatting with f2 and parsing back keeps two decimals, e.g. a price of 12.3456
            // becomes 12.35.
            UnitPrice = decimal.Parse(productModel.SysPrice.ToString("f2"));
            OriginalPrice = decimal.Parse(productModel.SysPrice.ToString("f2"));

            StackSpec.Children.Clear();
            foreach (var item in productModel.ProductProductSpecifications)
            {
                var list = new List<SpecInfo>();

                foreach (var specValue in item.SpecificationVals)
                {
                    var info = new SpecInfo()
                    {

                        Tip = specValue.Name,
                        Id = specValue.Id.ToString()

                    };
                    list.Add(info);
                }

                var model = new SpecModel()
                {
                    Title = item.AnotherName,
                    ListInfo = list
                };

                var multispec = new MultiSpecListModual(model);
                // The lambda captures this iteration's item, so each group reports its picks under
                // its own AnotherName.
                multispec.spec_CallBack = (specItem) =>
                {
                    SetDic(item.AnotherName, specItem);
                };

                StackSpec.Children.Add(multispec);

                // Each group starts with a null pick so SetDic can tell picked groups from
                // unpicked ones; a repeated AnotherName makes Add throw.
                Dic.Add(item.AnotherName, null);
            }
        }

        /// <summary>
        /// Builds two groups with fixed values directly into StackSpec; these groups get no
        /// callback and no Dic entry, so picks in them never reach SetDic.
        /// </summary>
        private void GetSpecs()
        {
            var list = new List<SpecInfo>();

            list.Add(new SpecInfo() { Tip = "10", Id = "1" });
            list.Add(new SpecInfo() { Tip = "20", Id = "2" });
            list.Add(new SpecInfo() { Tip = "30", Id = "3" });
            list.Add(new SpecInfo() { Tip = "40", Id = "4" });
            list.Add(new SpecInfo() { Tip = "50", Id = "5" });
            list.Add(new SpecInfo() { Tip = "60", Id = "6" });
            list.Add(new SpecInfo() { Tip = "70", Id = "7" });
            list.Add(new SpecInfo() { Tip = "80", Id = "8" });
            list.Add(new SpecInfo() { Tip = "90", Id = "9" });

            var model = new SpecModel()
            {
                Title = "净含量",
                ListInfo = list
            };

            var multispec = new MultiSpecListModual(model);
            StackSpec.Children.Add(multispec);


            var list1 = new List<SpecInfo>();

            list1.Add(new SpecInfo() { Tip = "10", Id = "11" });
            list1.Add(new SpecInfo() { Tip = "20", Id = "12" });
            list1.Add(new SpecInfo() { Tip = "30", Id = "13" });

            var model1 = new SpecModel()
            {
                Title = "口味",
                ListInfo = list1
            };

            var multispec1 = new MultiSpecListModual(model1);
            StackSpec.Children.Add(multispec1);
        }

        /// <summary>
        /// Set by the owner to receive the cart request built in Add_Click.
        /// </summary>
        internal Action<ShoppingCartItemRequestModel> multiSpec_CallBack;
        public string SpecIds = "";
        ProductSkuModel productSkuModel = new ProductSkuModel();
        private void Add_Click(object sender, RoutedEventArgs e)
        {
            // All three checks show the same select-spec notice: nothing picked, fewer picks than
            // groups, or no SKU matching the combination.
            if (string.IsNullOrEmpty(SpecIds))
            {
                MessageCenter.ShowMessage(NoticeDatas.TipSelectSpec);
                return;
            }
            // For a product with two groups and only one picked, SpecIds holds a single id, so
            // Split gives 1 against 2 and the add stops.
            if (!(SpecIds.Split(',').Count() == product.ProductProductSpecifications.Count()))
            {
                MessageCenter.ShowMessage(NoticeDatas.TipSelectSpec);
                return;
            }
            if (productSkuModel == null)
            {
                MessageCenter.ShowMessage(NoticeDatas.TipSelectSpec);
                return;
            }
            // Adds one unit of the matched SKU as a normal product line, identified by its SKU id
            // and barcode.
            var item = new ShoppingCartItemRequestModel()
            {
                ProductType = EOrderProductType.Normal,
                ProductSkuId = productSkuModel.Id,
                BarCode=productSkuModel.BarCode,
                Num = decimal.One,
            };

            if (multiSpec_CallBack != null)
            {
                multiSpec_CallBack(item);
            }

            // Navigation happens after the callback returns, and also when no callback was set.
            NavService.NavigateToPage<PayNullView>();

        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Init();
            Close_Click(null, null);
        }

        private void Close_Click(object sender, EventArgs e)
        {
            Init();
            NavService.NavigateToPage<PayNullView>();
        }

        /// <summary>
        /// Title and ids are rebuilt from scratch on every pick, so a new pick in one group
        /// replaces that group's old one; e.g. picks with ids 7 and 12 build "7,12," and then
        /// "7,12".
        /// </summary>
        public void SetDic(string title, SpecItem specItem)
        {
            Dic[title] = specItem;
            var keyTip = "";
            var keyId = "";
            foreach (var item in Dic)
            {
                if (!(item.Value == null))
                {
                    keyId += item.Value.SpecId + ",";
                    keyTip += "  [" + item.Value.SpecTip + "]  ";
                }
            }
            SpecTitle = keyTip;
            // The trailing comma is dropped; with a non-null specItem just stored, at least one
            // entry is set, so keyId is not empty here.
            SpecIds = keyId.Substring(0, keyId.Length - 1);

            if (SpecIds.Split(',').Count() == product.ProductProductSpecifications.Count())
            {
                // Plain string equality, so SkuPropertyValId must list the same ids in the same
                // order with commas and no spaces.
                var skumodel = product.ProductSkus.Where(o => o.SkuPropertyValId == SpecIds).FirstOrDefault();
                // productSkuModel is assigned even when no SKU matches, leaving it null so
                // Add_Click refuses the add, while the header keeps its previous price, stock and
                // image.
                productSkuModel = skumodel;
                if (skumodel == null)
                    return;
                UnitPrice = decimal.Parse(skumodel.SysPrice.ToString("f2"));
                OriginalPrice = decimal.Parse(skumodel.SysPrice.ToString("f2"));
                Store = skumodel.StockNum;
                GoodImage = ImageHelper.GetRemoteImage(skumodel.ImageUrl);
            }
        }



        /// <summary>
        /// Region registrations used for navigation: PayLayout in PayRegion and this view, via
        /// CurrentView, in PayContent.
        /// </summary>
        public static object[] GetViews()
        {
            return new object[]
            {
                new RegionView<PayLayout>("PayRegion", "PayLayout"),
                CurrentView()
            };
        }

        public static object CurrentView()
        {
            return new RegionView<MultiSpecView>("PayContent", "MultiSpecView");
        }


    }
}
