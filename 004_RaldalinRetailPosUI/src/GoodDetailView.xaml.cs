/*
 * Shows the product held in Api.ProductService.CurrentProduct as a detail panel inside the pay
 * layout. When the view loads, it copies that product's fields into its dependency properties,
 * which the XAML binds to; until then the registered defaults are shown. An Escape press reported
 * by KeyEventCenter, or the close action, clears the current product and navigates to PayNullView.
 * The Escape route acts only while this view is loaded. GetViews gives the navigation layer the
 * PayLayout region view plus this view's own content region entry.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Prism.Regions;
using Raldalin.RetailPos.Interface;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// Interaction logic for GoodDetailView.xaml
    /// </summary>
    public partial class GoodDetailView
    {
        /// <summary>
        /// Field values are not set here. They are filled on Loaded from
        /// Api.ProductService.CurrentProduct, so each time the view is shown it reflects the product
        /// current at that moment.
        /// </summary>
        public GoodDetailView()
        {
            InitializeComponent();

            // The copy runs on every Loaded rather than once, so a product chosen while the view
            // was off screen is picked up the next time it is shown. CurrentProduct is expected to
            // be set before navigating here, since its members are read directly.
            Loaded += (s, e) =>
            {
                Common.ProductModel product = Api.ProductService.CurrentProduct;

                GoodName = product.ProductName;
                Brand = product.BrandName;
                Catalog = product.ProductCategoryName;
                GoodCode = product.ProductCode;
                AssistCode = product.BarCode;
                Weight = "不知道哪个字段";
                Store = 123;
                // The price is formatted with two decimals and parsed back, so UnitPrice is
                // rounded to cents: 12.3456 becomes "12.35" and then 12.35. OriginalPrice on the
                // next line keeps SysPrice unchanged. Formatting and parsing both use the current
                // culture, so the round trip reads its own decimal separator.
                UnitPrice = decimal.Parse(product.SysPrice.ToString("f2"));
                OriginalPrice = product.SysPrice;
                IsDiscount = false;
                Unit = product.UnitName;
                // The image is fetched through ImageHelper.GetRemoteImage from the product's
                // ImageUrl. Before this runs, GoodImage shows the DefaultProductImage registered
                // as its metadata default.
                GoodImage = ImageHelper.GetRemoteImage(product.ImageUrl);
                // IsAlive is set last, after every field is filled, and Unloaded clears it, so the
                // Escape handler below responds only while this view is on screen.
                IsAlive = true;
            };

            Unloaded += (s, e) =>
            {
                IsAlive = false;
            };

            // KeyEventCenter is static and this subscription is not removed, so the handler
            // outlives the view's time on screen. The IsAlive check keeps an unloaded instance
            // from clearing the product or navigating.
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive) return;
                Close_Click(null, null);
            };
        }

        #region private Member

        private bool IsAlive { get; set; }

        #endregion

        #region Action

        /// <summary>
        /// CurrentProduct is cleared before navigating so the shared product slot is empty once the
        /// panel closes, and PayNullView then takes the pay content region. The Escape handler
        /// passes null for both arguments, since neither is read.
        /// </summary>
        private void Close_Click(object sender, EventArgs e)
        {
            Api.ProductService.CurrentProduct = null;
            Api.NavService.NavigateToPage<PayNullView>(true);
        }

        #endregion

        #region Dependency Property

        /// <summary>
        /// Image bound by the XAML; starts as ImageHelper.DefaultProductImage and is replaced on
        /// Loaded.
        /// </summary>
        public ImageSource GoodImage
        {
            get { return (ImageSource)GetValue(GoodImageProperty); }
            set { SetValue(GoodImageProperty, value); }
        }

        /// <summary>
        /// 商品图片
        /// </summary>
        public static DependencyProperty GoodImageProperty =
            DependencyProperty.Register("GoodImage", typeof(ImageSource), typeof(GoodDetailView),
                new PropertyMetadata(ImageHelper.DefaultProductImage));

        public string GoodName
        {
            get { return (string)GetValue(GoodNameProperty); }
            set { SetValue(GoodNameProperty, value); }
        }

        /// <summary>
        /// 商品名称
        /// </summary>
        public static DependencyProperty GoodNameProperty =
            DependencyProperty.Register("GoodName", typeof(string), typeof(GoodDetailView), new PropertyMetadata(""));

        public string Unit
        {
            get { return (string)GetValue(UnitProperty); }
            set { SetValue(UnitProperty, value); }
        }

        /// <summary>
        /// 单位名称
        /// </summary>
        public static DependencyProperty UnitProperty =
            DependencyProperty.Register("Unit", typeof(string), typeof(GoodDetailView), new PropertyMetadata(""));

        public string Brand
        {
            get { return (string)GetValue(BrandProperty); }
            set { SetValue(BrandProperty, value); }
        }

        /// <summary>
        /// 品牌
        /// </summary>
        public static DependencyProperty BrandProperty =
            DependencyProperty.Register("Brand", typeof(string), typeof(GoodDetailView), new PropertyMetadata(""));

        /// <summary>
        /// 分类
        /// </summary>
        public string Catalog
        {
            get { return (string)GetValue(CatalogProperty); }
            set { SetValue(CatalogProperty, value); }
        }
        public static DependencyProperty CatalogProperty =
          DependencyProperty.Register("Catalog", typeof(string), typeof(GoodDetailView), new PropertyMetadata(""));

        /// <summary>
        /// 重量
        /// </summary>
        public string Weight
        {
            get { return (string)GetValue(WeightProperty); }
            set { SetValue(WeightProperty, value); }
        }
        public static DependencyProperty WeightProperty =
          DependencyProperty.Register("Weight", typeof(string), typeof(GoodDetailView), new PropertyMetadata(""));

        public string GoodCode
        {
            get { return (string)GetValue(GoodCodeProperty); }
            set { SetValue(GoodCodeProperty, value); }
        }

        /// <summary>
        /// 编码
        /// </summary>
        public static DependencyProperty GoodCodeProperty =
            DependencyProperty.Register("GoodCode", typeof(string), typeof(GoodDetailView), new PropertyMetadata(""));


        public string AssistCode
        {
            get { return (string)GetValue(AssistCodeProperty); }
            set { SetValue(AssistCodeProperty, value); }
        }

        /// <summary>
        /// 辅助码
        /// </summary>
        public static DependencyProperty AssistCodeProperty =
            DependencyProperty.Register("AssistCode", typeof(string), typeof(GoodDetailView), new PropertyMetadata(""));

        public bool IsDiscount
        {
            get { return (bool)GetValue(IsDiscountProperty); }
            set { SetValue(IsDiscountProperty, value); }
        }

        /// <summary>
        /// 是否折扣
        /// </summary>
        public static DependencyProperty IsDiscountProperty =
            DependencyProperty.Register("IsDiscount", typeof(bool), typeof(GoodDetailView), new PropertyMetadata(false));

        public int Store
        {
            get { return (int)GetValue(StoreProperty); }
            set { SetValue(StoreProperty, value); }
        }

        /// <summary>
        /// 库存
        /// </summary>
        public static DependencyProperty StoreProperty =
            DependencyProperty.Register("Store", typeof(int), typeof(GoodDetailView), new PropertyMetadata(0));

        /// <summary>
        /// Holds the two-decimal rounded price set on Loaded, while OriginalPrice holds the
        /// unrounded value.
        /// </summary>
        public decimal UnitPrice
        {
            get { return (decimal)GetValue(UnitPriceProperty); }
            set { SetValue(UnitPriceProperty, value); }
        }

        /// <summary>
        /// 单价
        /// </summary>
        public static DependencyProperty UnitPriceProperty =
            DependencyProperty.Register("UnitPrice", typeof(decimal), typeof(GoodDetailView), new PropertyMetadata(decimal.Zero));

        public decimal OriginalPrice
        {
            get { return (decimal)GetValue(OriginalPriceProperty); }
            set { SetValue(OriginalPriceProperty, value); }
        }

        /// <summary>
        /// 吊牌价
        /// </summary>
        public static DependencyProperty OriginalPriceProperty =
            DependencyProperty.Register("OriginalPrice", typeof(decimal), typeof(GoodDetailView), new PropertyMetadata(decimal.Zero));

        #endregion

        #region 帮助方法

        /// <summary>
        /// Region views in order: the PayLayout host in PayRegion, then this view in PayContent.
        /// CurrentView is called from here, so its caller-name lookup yields this class's name.
        /// </summary>
        public static object[] GetViews()
        {
            return new object[]
            {
                new RegionView<PayLayout>("PayRegion","PayLayout"),
                CurrentView()
            };
        }

        public static object CurrentView()
        {
            // Frame 1 is the caller of CurrentView, so the region view name is the name of the
            // class that declares the calling method. Called from GetViews above, that is
            // GoodDetailView; a call from another class's method would give that class's name
            // instead.
            var method = new System.Diagnostics.StackTrace().GetFrame(1).GetMethod();
            return new RegionView<GoodDetailView>("PayContent", method.ReflectedType.Name) ;
        }
        #endregion

    }
}
