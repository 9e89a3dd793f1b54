/*
 * A catalog tile for one sellable product is built from either a ProductModel or a
 * ProductSkuListModel; only one of ProductInfo and ProductSkuInfo is set by the constructors, and
 * Add_Click branches on which one it is. A plain single-price item is added at once to
 * Api.ShoppingCartService with quantity 1. Weighed items (when the scale service is on),
 * multi-spec items and items without a set price go through a separate page. Its callback adds the
 * item once the page completes it. Either way, item_CallBack then receives the added SKU id. A
 * name that wraps past two lines is trimmed with an ellipsis.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Raldalin.RetailPos.UI
{

    public partial class CatalogItem : UserControl
    {
        /// <summary>
        /// Dependency properties for bindings; GoodImage defaults to the shared
        /// ImageHelper.DefaultProductImage until a constructor replaces it.
        /// </summary>
        public static DependencyProperty ProductInfoProperty = DependencyProperty.Register("ProductInfo", typeof(ProductModel),
           typeof(CatalogItem), new PropertyMetadata(null));
        public static DependencyProperty ProductSkuInfoProperty = DependencyProperty.Register("ProductSkuInfo", typeof(ProductSkuListModel),
           typeof(CatalogItem), new PropertyMetadata(null));
        public static DependencyProperty GoodNameProperty = DependencyProperty.Register("GoodName", typeof(string),
            typeof(CatalogItem), new PropertyMetadata("商品名称"));
        public static DependencyProperty GoodCodeProperty = DependencyProperty.Register("GoodCode", typeof(string),
            typeof(CatalogItem), new PropertyMetadata("商品条码"));
        public static DependencyProperty UnitPriceProperty = DependencyProperty.Register("UnitPrice", typeof(decimal),
            typeof(CatalogItem), new PropertyMetadata(0M));
        public static DependencyProperty GoodImageProperty = DependencyProperty.Register("GoodImage", typeof(System.Windows.Media.ImageSource),
           typeof(CatalogItem), new PropertyMetadata(ImageHelper.DefaultProductImage));
        public static DependencyProperty IsWeightProperty = DependencyProperty.Register("IsWeight", typeof(bool),
            typeof(CatalogItem), new PropertyMetadata(false));
        public static DependencyProperty IsDiscountProperty = DependencyProperty.Register("IsDiscount", typeof(bool),
            typeof(CatalogItem), new PropertyMetadata(false));


        /// <summary>
        /// Assigned by the owner; receives the ProductSkuId of each item actually added to the
        /// cart, whether added directly or after a navigated page calls back.
        /// </summary>
        internal Action<long> item_CallBack;

        public CatalogItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// For product-level tiles the shown price is SysPrice rounded to two decimals via "f2" and
        /// parse, e.g. 6.5 becomes 6.50, and the image URL is handed straight to
        /// ImageHelper.GetRemoteImage.
        /// </summary>
        public CatalogItem(ProductModel productModel) : this()
        {
            this.ProductInfo = productModel;
            this.GoodName = productModel.ProductName;
            this.GoodCode = productModel.BarCode;
            this.UnitPrice = decimal.Parse(productModel.SysPrice.ToString("f2"));
            this.IsWeight = productModel.ProductType == EProductType.Weighting;
            this.GoodImage = ImageHelper.GetRemoteImage(productModel.ImageUrl, null);
        }

        /// <summary>
        /// SKU-level tiles join product and SKU names with no separator, show MemberPrice without
        /// rounding, and fall back to the "Images.Demo.Good.None" application resource when
        /// ImageUrl is null or empty.
        /// </summary>
        public CatalogItem(ProductSkuListModel productSku) : this() 
        {
            this.ProductSkuInfo = productSku;
            this.GoodName = productSku.ProductName + productSku.ProductSkuName;
            this.GoodCode = productSku.BarCode;
            this.UnitPrice = productSku.MemberPrice;
            this.IsWeight = productSku.ProductType == EProductType.Weighting;
            this.GoodImage =string.IsNullOrEmpty(productSku.ImageUrl)? 
                Application.Current.FindResource("Images.Demo.Good.None") as BitmapImage : 
                ImageHelper.GetRemoteImage(productSku.ImageUrl, null);
        }

        /// <summary>
        /// 商品相关信息
        /// </summary>
        public ProductModel ProductInfo
        {
            get { return (ProductModel)GetValue(ProductInfoProperty); }
            set { SetValue(ProductInfoProperty, value); }
        }
        /// <summary>
        /// 商品SKU相关信息
        /// </summary>
        public ProductSkuListModel ProductSkuInfo
        {
            get { return (ProductSkuListModel)GetValue(ProductSkuInfoProperty); }
            set { SetValue(ProductSkuInfoProperty, value); }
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
        /// 商品条码
        /// </summary>
        public string GoodCode
        {
            get { return (string)GetValue(GoodCodeProperty); }
            set { SetValue(GoodCodeProperty, value); }
        }
        /// <summary>
        /// 商品单价
        /// </summary>
        public decimal UnitPrice
        {
            get { return (decimal)GetValue(UnitPriceProperty); }
            set { SetValue(UnitPriceProperty, value); }
        }
        /// <summary>
        /// 商品图片
        /// </summary>
        public System.Windows.Media.ImageSource GoodImage
        {
            get { return (System.Windows.Media.ImageSource)GetValue(GoodImageProperty); }
            set { SetValue(GoodImageProperty, value); }
        }
        /// <summary>
        /// 商品单位是否是称重类型
        /// </summary>
        public bool IsWeight
        {
            get { return (bool)GetValue(IsWeightProperty); }
            set { SetValue(IsWeightProperty, value); }
        }
        /// <summary>
        /// 是否折扣商品
        /// </summary>
        public bool IsDiscount
        {
            get { return (bool)GetValue(IsDiscountProperty); }
            set { SetValue(IsDiscountProperty, value); }
        }

        private void Add_Click(object sender, RoutedEventArgs e)
        {
            // ProductInfo takes precedence; the SKU branch below runs only when the tile was built
            // from a ProductSkuListModel.
            if (ProductInfo != null)
            {
                // Read before the switch but used only by the SingleSku case, where the first SKU
                // supplies the barcode, price and id.
                ProductSkuModel productSku = ProductInfo.ProductSkus.FirstOrDefault();
                switch (ProductInfo.SkuType)
                {
                    case ESkuType.SingleSku:
                        // A weighing product goes to the scale page only while
                        // Api.WeightService.IsOn; with the scale off it falls through to the fixed
                        // quantity of 1 below.
                        if (ProductInfo.ProductType == EProductType.Weighting &&
                            Api.WeightService.IsOn)
                        {
                            WeightGoodView weight = NavService.NavigateToPage<WeightGoodView>();

                            weight.GoodName = ProductInfo.ProductName;
                            weight.BarCode = productSku.BarCode;
                            weight.UnitPrice = productSku.SysPrice;
                            weight.ProductSkuId = productSku.Id;
                            // Navigation only opens the page; nothing is added until
                            // WeightGoodView invokes this callback with the weighed request.
                            weight.weight_CallBack = weighItem =>
                            {
                                Api.ShoppingCartService.AddShoppingCartItem(weighItem);
                                item_CallBack?.Invoke(weighItem.ProductSkuId);
                            };
                        }
                        else
                        {
                            // Direct add: Normal order product type, the first SKU's id and
                            // barcode, and Num fixed at 1.
                            ShoppingCartItemRequestModel itemModel = new ShoppingCartItemRequestModel();
                            itemModel.ProductType = EOrderProductType.Normal;
                            itemModel.ProductSkuId = productSku.Id;
                            itemModel.BarCode = productSku.BarCode;
                            itemModel.Num = 1;

                            Api.ShoppingCartService.AddShoppingCartItem(itemModel);

                            item_CallBack?.Invoke(itemModel.ProductSkuId);
                        }
                        break;
                    case ESkuType.MultipleSku:
                        // The spec-picker page chooses the SKU; its callback adds the chosen item,
                        // navigates to PayNullView, and only then reports the SKU id through
                        // item_CallBack.
                        MultiSpecView multiSpec = NavService.NavigateToPage<MultiSpecView>();

                        multiSpec.Set(ProductInfo);
                        multiSpec.multiSpec_CallBack = cartItem =>
                        {
                            Api.ShoppingCartService.AddShoppingCartItem(cartItem);
                            NavService.NavigateToPage<PayNullView>();
                            item_CallBack?.Invoke(cartItem.ProductSkuId);
                        };

                        break;
                    case ESkuType.SingleSkuWithoutPrice:
                        // Items without a preset price open the price-entry page, which builds the
                        // cart request the callback adds.
                        PriceChangeView priceChange = NavService.NavigateToPage<PriceChangeView>();

                        priceChange.Set(ProductInfo);
                        priceChange.ChangePrice_CallBack = priceItem =>
                        {
                            Api.ShoppingCartService.AddShoppingCartItem(priceItem);
                            item_CallBack?.Invoke(priceItem.ProductSkuId);
                        };

                        break;
                    // Any other SkuType leaves the cart unchanged and does not invoke
                    // item_CallBack.
                    default:
                        break;
                }

            }
            else
            {
                // The price-less check comes first and returns, so a price-less SKU never reaches
                // the weighing branch even if it is a weighed product.
                if (ProductSkuInfo.SkuType == ESkuType.SingleSkuWithoutPrice)
                {
                    PriceChangeView priceChange = NavService.NavigateToPage<PriceChangeView>();

                    priceChange.Set(ProductSkuInfo);
                    priceChange.ChangePrice_CallBack = priceItem =>
                    {
                        Api.ShoppingCartService.AddShoppingCartItem(priceItem);
                        item_CallBack?.Invoke(priceItem.ProductSkuId);
                    };

                    return;
                }

                // Same scale rule as the product path, but the SKU's own ProductSkuId, barcode and
                // SysPrice fill the weighing page.
                if (ProductSkuInfo.ProductType == EProductType.Weighting &&
                    Api.WeightService.IsOn)
                {
                    WeightGoodView weight = NavService.NavigateToPage<WeightGoodView>();

                    weight.GoodName = ProductSkuInfo.ProductName;
                    weight.BarCode = ProductSkuInfo.BarCode;
                    weight.UnitPrice = ProductSkuInfo.SysPrice;
                    weight.ProductSkuId = ProductSkuInfo.ProductSkuId;
                    weight.weight_CallBack = weighItem =>
                    {
                        Api.ShoppingCartService.AddShoppingCartItem(weighItem);
                        item_CallBack?.Invoke(weighItem.ProductSkuId);
                    };
                }
                else
                {
                    ShoppingCartItemRequestModel itemModel = new ShoppingCartItemRequestModel();
                    itemModel.ProductType = EOrderProductType.Normal;
                    itemModel.ProductSkuId = ProductSkuInfo.ProductSkuId;
                    itemModel.BarCode = ProductSkuInfo.BarCode;
                    itemModel.Num = 1;

                    Api.ShoppingCartService.AddShoppingCartItem(itemModel);
                    item_CallBack?.Invoke(itemModel.ProductSkuId);
                }
            }

        }
        private void Detail_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// 支持双行并截取省略字符
        /// </summary>
        private void TbGoodName_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Assigning Text raises TextChanged again, so the trim repeats, removing four
            // characters and adding "..." each pass, until the box wraps to two lines or fewer.
            if (TbGoodName.LineCount > 2)
            {
                TbGoodName.Text = TbGoodName.Text.Substring(0, TbGoodName.Text.Length - 4) + "...";
            }
        }
    }
}
