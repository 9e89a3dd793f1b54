/*
 * Displays one product line of a sale order. The constructor that takes a model loads the product
 * image from its URL, stores the model in ProductInfo for the XAML bindings, and builds the
 * display name. Until a remote image is assigned, GoodImage falls back to
 * ImageHelper.DefaultProductImage.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 交易商品详情
    /// </summary>
    public partial class OrderDetailTabItem : UserControl
    {
        public static DependencyProperty ProductInfoProperty = DependencyProperty.Register("ProductInfo", typeof(SaleOrderDetailsModel), typeof(OrderDetailTabItem));
        /// <summary>
        /// 交易商品详情
        /// </summary>
        public SaleOrderDetailsModel ProductInfo
        {
            get { return (SaleOrderDetailsModel)GetValue(ProductInfoProperty); }
            set { SetValue(ProductInfoProperty, value); }
        }


        public static DependencyProperty GoodImageProperty = DependencyProperty.Register("GoodImage", typeof(ImageSource), typeof(OrderDetailTabItem), new PropertyMetadata(ImageHelper.DefaultProductImage));
        /// <summary>
        /// 商品图片
        /// </summary>
        public ImageSource GoodImage
        {
            get { return (ImageSource)GetValue(GoodImageProperty); }
            set { SetValue(GoodImageProperty, value); }
        }

        public static DependencyProperty ProductNameProperty = DependencyProperty.Register("ProductName", typeof(string), typeof(OrderDetailTabItem), new PropertyMetadata(""));
        /// <summary>
        /// 商品名称
        /// </summary>
        public string ProductName
        {
            get { return (string)GetValue(ProductNameProperty); }
            set { SetValue(ProductNameProperty, value); }
        }

        public OrderDetailTabItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chaining to this() loads the XAML before any property is set. A null model throws when
        /// ImageHttpUrl is read.
        /// </summary>
        public OrderDetailTabItem(SaleOrderDetailsModel saleOrderDetailsModel) : this()
        {
            // ImageHelper.GetRemoteImage is called with the URL and null, and its result replaces
            // the default image.
            GoodImage = ImageHelper.GetRemoteImage(saleOrderDetailsModel.ImageHttpUrl, null);
            ProductInfo = saleOrderDetailsModel;

            // Only Repurchase lines get the tag, so a product named "Tea" is shown as "Tea【换】".
            // All other lines keep the plain name.
            var replaceProductTag = saleOrderDetailsModel.ProductType == EOrderProductType.Repurchase ? "【换】" : ""; // 如果本单是换货单，显示【换】
            ProductName = saleOrderDetailsModel.ProductName + replaceProductTag;
        }
    }
}
