/*
 * A user control for one sale order detail line. The constructor that takes a model fills the
 * image, display name and combined discount from it. The parameterless constructor leaves every
 * property at its registered default.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// OrderMiniDetailTabItem.xaml 的交互逻辑
    /// </summary>
    public partial class OrderMiniDetailTabItem : UserControl
    {
        public static DependencyProperty ProductInfoProperty = DependencyProperty.Register("ProductInfo", typeof(SaleOrderDetailsModel), typeof(OrderMiniDetailTabItem), new PropertyMetadata(null));
        /// <summary>
        /// The default image is read once, when the type's static fields initialize, and every
        /// instance shares it until GoodImage is set.
        /// </summary>
        public static DependencyProperty GoodImageProperty = DependencyProperty.Register("GoodImage", typeof(ImageSource), typeof(OrderMiniDetailTabItem), new PropertyMetadata(ImageHelper.DefaultProductImage));
        public static DependencyProperty ProductNameProperty = DependencyProperty.Register("ProductName", typeof(string), typeof(OrderMiniDetailTabItem), new PropertyMetadata(""));
        /// <summary>
        /// The default is decimal.Zero rather than 0 because WPF rejects metadata whose default
        /// type differs from the property type.
        /// </summary>
        public static DependencyProperty TotalDiscountProperty = DependencyProperty.Register("TotalDiscount", typeof(decimal), typeof(OrderMiniDetailTabItem), new PropertyMetadata(decimal.Zero));

        public OrderMiniDetailTabItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chaining to this() runs InitializeComponent before the properties are set. The model is
        /// dereferenced directly, so it must not be null.
        /// </summary>
        public OrderMiniDetailTabItem(SaleOrderDetailsModel saleOrderDetailsModel) : this()
        {
            GoodImage = ImageHelper.GetRemoteImage(saleOrderDetailsModel.ImageHttpUrl, null);
            ProductInfo = saleOrderDetailsModel;
            // Repurchase lines get the 【换】 suffix, so a product named "Tea" shows as "Tea【换】".
            // Other product types keep the name unchanged.
            string changeName = saleOrderDetailsModel.ProductType == EOrderProductType.Repurchase ? "【换】" : "";
            ProductName = saleOrderDetailsModel.ProductName + changeName;
            // Reads through ProductInfo, which is already the same model. For example,
            // DiscountChangePrice 5 plus ManuallyChangePrice 2 gives 7. The sum is computed once,
            // so later edits to the model do not update it.
            TotalDiscount = ProductInfo.DiscountChangePrice + ProductInfo.ManuallyChangePrice;
        }

        /// <summary>
        /// 销售单详情model
        /// </summary>
        public SaleOrderDetailsModel ProductInfo
        {
            get { return (SaleOrderDetailsModel)GetValue(ProductInfoProperty); }
            set { SetValue(ProductInfoProperty, value); }
        }

        /// <summary>
        /// 商品图片
        /// </summary>
        public ImageSource GoodImage
        {
            get { return (ImageSource)GetValue(GoodImageProperty); }
            set { SetValue(GoodImageProperty, value); }
        }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string ProductName
        {
            get { return (string)GetValue(ProductNameProperty); }
            set { SetValue(ProductNameProperty, value); }
        }

        /// <summary>
        /// 总优惠价格
        /// </summary>
        public decimal TotalDiscount
        {
            get { return (decimal)GetValue(TotalDiscountProperty); }
            set { SetValue(TotalDiscountProperty, value); }
        }
    }
}
