/*
 * A catalog tile that shows one product or one SKU as a free item: its name, barcode, price, image
 * and weighing flag, held in dependency properties for the XAML to bind. The constructor used
 * decides which of ProductInfo or ProductSkuInfo is filled, and Add_Click branches on that.
 * Pressing add puts the item into the cart through Api.ShoppingCartService. It either adds one
 * unit at once or first opens a spec or price page through Api.NavService and adds what that page
 * hands back. Each add then reports the SKU id through item_CallBack, and the name text box is
 * shortened with an ellipsis once it wraps past two lines.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using Raldalin.RetailPos.Interface;
using Raldalin.RetailPos.Common;
using System.Windows.Media.Imaging;
using Raldalin.RetailPos.UI;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Ioc;
using System.Windows.Media.Effects;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// FreeBieCatalogItem.xaml 的交互逻辑
    /// </summary>
    public partial class FreeBieCatalogItem : UserControl
    {
        #region 依赖属性
        /// <summary>
        /// 商品
        /// </summary>
        public static DependencyProperty ProductInfoProperty =
         DependencyProperty.Register("ProductInfo", typeof(ProductModel), typeof(FreeBieCatalogItem));
        /// <summary>
        /// Set only by the product constructor; Add_Click treats a non-null value as the signal to
        /// take the product path instead of the SKU path.
        /// </summary>
        public ProductModel ProductInfo
        {
            get { return (ProductModel)GetValue(ProductInfoProperty); }
            set { SetValue(ProductInfoProperty, value); }
        }

        /// <summary>
        /// sku商品
        /// </summary>
        public static DependencyProperty ProductSkuInfoProperty =
         DependencyProperty.Register("ProductSkuInfo", typeof(ProductSkuListModel), typeof(FreeBieCatalogItem));
        /// <summary>
        /// Set only by the SKU constructor and read by Add_Click only when ProductInfo is null.
        /// </summary>
        public ProductSkuListModel ProductSkuInfo
        {
            get { return (ProductSkuListModel)GetValue(ProductSkuInfoProperty); }
            set { SetValue(ProductSkuInfoProperty, value); }
        }

        /// <summary>
        /// The metadata defaults are what the tile shows until a constructor overwrites them, so
        /// the parameterless constructor leaves these placeholder values in place.
        /// </summary>
        public static DependencyProperty GoodNameProperty =
                 DependencyProperty.Register("GoodName", typeof(string), typeof(FreeBieCatalogItem), new PropertyMetadata("商品名称"));
        public string GoodName
        {
            get { return (string)GetValue(GoodNameProperty); }
            set { SetValue(GoodNameProperty, value); }
        }
        public static DependencyProperty GoodCodeProperty =
            DependencyProperty.Register("GoodCode", typeof(string), typeof(FreeBieCatalogItem), new PropertyMetadata("商品条码"));
        public string GoodCode
        {
            get { return (string)GetValue(GoodCodeProperty); }
            set { SetValue(GoodCodeProperty, value); }
        }
        public static DependencyProperty UnitPriceProperty =
            DependencyProperty.Register("UnitPrice", typeof(decimal), typeof(FreeBieCatalogItem), new PropertyMetadata(0m));
        public decimal UnitPrice
        {
            get { return (decimal)GetValue(UnitPriceProperty); }
            set { SetValue(UnitPriceProperty, value); }
        }

        /// <summary>
        /// The default image is read once into static metadata, so every tile that never sets
        /// GoodImage shows that same ImageSource instance.
        /// </summary>
        public static DependencyProperty GoodImageProperty =
           DependencyProperty.Register("GoodImage", typeof(ImageSource), typeof(FreeBieCatalogItem), new PropertyMetadata(ImageHelper.DefaultProductImage));
        public ImageSource GoodImage
        {
            get { return (ImageSource)GetValue(GoodImageProperty); }
            set { SetValue(GoodImageProperty, value); }
        }

        public static DependencyProperty IsWeightProperty =
            DependencyProperty.Register("IsWeight", typeof(bool), typeof(FreeBieCatalogItem), new PropertyMetadata(false));
        public bool IsWeight
        {
            get { return (bool)GetValue(IsWeightProperty); }
            set { SetValue(IsWeightProperty, value); }
        }

        /// <summary>
        /// Neither constructor sets this flag, so it stays false unless code outside this class or
        /// a binding assigns it.
        /// </summary>
        public static DependencyProperty IsDiscountProperty =
            DependencyProperty.Register("IsDiscount", typeof(bool), typeof(FreeBieCatalogItem), new PropertyMetadata(false));
        public bool IsDiscount
        {
            get { return (bool)GetValue(IsDiscountProperty); }
            set { SetValue(IsDiscountProperty, value); }
        }

        #endregion

        /// <summary>
        /// Called with the SKU id after each successful cart add, from every add branch; the
        /// null-conditional calls let a tile work with no listener attached.
        /// </summary>
        internal Action<long> item_CallBack;

        #region 构造方法
        public FreeBieCatalogItem()
        {
            InitializeComponent();
        }
        public FreeBieCatalogItem(ProductModel productModel) : this()
        {
            ProductInfo = productModel;
            GoodName = productModel.ProductName;
            GoodCode = productModel.BarCode;
            // Formats the price with two decimals and parses it back, so UnitPrice carries two
            // decimal places; for example 3.5 becomes 3.50.
            UnitPrice = decimal.Parse(productModel.SysPrice.ToString("f2"));
            IsWeight = productModel.ProductType == EProductType.Weighting;
            // Unlike the SKU constructor, this one calls GetRemoteImage even when ImageUrl is
            // empty.
            GoodImage = ImageHelper.GetRemoteImage(productModel.ImageUrl);

        }

        public FreeBieCatalogItem(ProductSkuListModel productSku) : this()
        {
            ProductSkuInfo = productSku;

            // Name and spec name are joined with no separator, so "Cola" and "500ml" show as
            // "Cola500ml"; the member price is used as is, without the two-decimal step.
            GoodName = productSku.ProductName + productSku.ProductSkuName;
            GoodCode = productSku.BarCode;
            IsWeight = productSku.ProductType == EProductType.Weighting;
            UnitPrice = productSku.MemberPrice;
            // An empty URL falls back to an application resource, and the "as" cast yields null if
            // that resource is not a BitmapImage.
            GoodImage = string.IsNullOrEmpty(productSku.ImageUrl) ? Application.Current.FindResource("Images.Demo.Good.None") as BitmapImage : ImageHelper.GetRemoteImage(productSku.ImageUrl);
        }
        #endregion

        #region 方法

        private void Add_Click(object sender, RoutedEventArgs e)
        {
            #region 新逻辑（修改单品，捆绑，套餐时的逻辑判断）
            if (ProductInfo != null)
            {
                // Only the SingleSku branch reads this first SKU; the other branches pass the
                // whole product to the page they open.
                var sku = ProductInfo.ProductSkus.FirstOrDefault();
                switch (ProductInfo.SkuType)
                {
                    case ESkuType.SingleSku:
                        ShoppingCartItemRequestModel model = new ShoppingCartItemRequestModel();
                        model.ProductType = EOrderProductType.Normal;
                        model.ProductSkuId = sku.Id;
                        model.BarCode = sku.BarCode;
                        model.Num = 1;
                        Api.ShoppingCartService.AddShoppingCartItem(model);
                        item_CallBack?.Invoke(model.ProductSkuId);
                        break;
                    case ESkuType.MultipleSku:
                        // The cart add is deferred: the spec page gets the product, and only when
                        // it calls multiSpec_CallBack with the chosen SKU is that item added,
                        // after which the app moves to PayNullView.
                        MultiSpecView multiSpecView = Api.NavService.NavigateToPage<MultiSpecView>();
                        multiSpecView.Set(ProductInfo);
                        multiSpecView.multiSpec_CallBack = cartItem =>
                        {
                            Api.ShoppingCartService.AddShoppingCartItem(cartItem);
                            Api.NavService.NavigateToPage<PayNullView>();
                            item_CallBack?.Invoke(cartItem.ProductSkuId);
                        };
                        break;
                    case ESkuType.SingleSkuWithoutPrice:
                        // As with specs, nothing is added until the price page calls
                        // ChangePrice_CallBack; unlike that branch, no further navigation follows
                        // here.
                        var changePriceView = Api.NavService.NavigateToPage<PriceChangeView>();
                        changePriceView.Set(ProductInfo);
                        changePriceView.ChangePrice_CallBack = priceItem =>
                        {
                            Api.ShoppingCartService.AddShoppingCartItem(priceItem);
                            item_CallBack?.Invoke(priceItem.ProductSkuId);
                        };
                        break;
                    // Any other SKU type leaves the cart untouched and fires no callback.
                    default:
                        break;
                }
                #endregion
            }
            else
            {
                // For a bare SKU, only one without a set price asks for a price first; every other type adds one
                // unit straight away.
                if (ProductSkuInfo.SkuType == ESkuType.SingleSkuWithoutPrice)
                {
                    var changePriceView = Api.NavService.NavigateToPage<PriceChangeView>();
                    changePriceView.Set(ProductSkuInfo);
                    changePriceView.ChangePrice_CallBack = priceItem =>
                    {
                        Api.ShoppingCartService.AddShoppingCartItem(priceItem);
                        item_CallBack?.Invoke(priceItem.ProductSkuId);

                    };
                }
                else
                {
                    ShoppingCartItemRequestModel model = new ShoppingCartItemRequestModel();
                    model.ProductType = EOrderProductType.Normal;
                    // Uses the SKU's own ProductSkuId, whereas the product path takes Id from the
                    // product's first SKU.
                    model.ProductSkuId = ProductSkuInfo.ProductSkuId;
                    model.BarCode = ProductSkuInfo.BarCode;
                    model.Num = 1;
                    Api.ShoppingCartService.AddShoppingCartItem(model);
                    item_CallBack?.Invoke(model.ProductSkuId);
                }

            }


        }

        private void Detail_Click(object sender, RoutedEventArgs e)
        {

        }
        #endregion

        /// <summary>
        /// When the wrapped name exceeds two lines, four characters are dropped and "..." is
        /// appended. Setting Text raises TextChanged again, so this repeats until the text fits.
        /// Each pass makes the text one character shorter in net, for example 10 characters become
        /// 6 plus "...", giving 9.
        /// </summary>
        private void TbGoodName_TextChanged(object sender, TextChangedEventArgs e)
        {

            if (TbGoodName.LineCount > 2)
            {
                TbGoodName.Text = TbGoodName.Text.Substring(0, TbGoodName.Text.Length - 4) + "...";
            }
        }
    }
}
