/*
 * Code-behind for one product row in the refund part of an order view. It shows an image, a
 * product model and a set of text fields through dependency properties that its XAML can bind to.
 * The parameterless constructor only loads the XAML. The model constructor chains to it, then
 * picks an image, stores the model and computes the model's total. Every string property starts
 * out holding its own name as text, so a field nobody sets shows that name.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// OrderRefundInfoTabItem.xaml 的交互逻辑
    /// </summary>
    public partial class OrderRefundInfoTabItem : UserControl
    {
        public OrderRefundInfoTabItem()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Builds a row from one order line. Because of the this() chain, InitializeComponent has
        /// already run when the image and model are assigned. The argument is dereferenced at once,
        /// so it must not be null.
        /// </summary>
        public OrderRefundInfoTabItem(SaleOrderDetailsModel saleOrderDetailsModel)
            : this()
        {
            // A null or empty ImageHttpUrl falls back to the Images.Demo.Good.None resource cast
            // to BitmapImage; any other value is passed to ImageHelper.GetRemoteImage.
            GoodImage = string.IsNullOrEmpty(saleOrderDetailsModel.ImageHttpUrl) ?
                        Application.Current.FindResource("Images.Demo.Good.None") as BitmapImage
                        : ImageHelper.GetRemoteImage(saleOrderDetailsModel.ImageHttpUrl);
            ProductInfo = saleOrderDetailsModel;
            // The total is written onto the model object just stored, after the assignment, as
            // BetweenThePrice times TotalNum: for example 3 and 4 give 12. Only
            // ProductInfo.TotalAmount changes here; the string TotalAmount property of this
            // control keeps its default.
            ProductInfo.TotalAmount = ProductInfo.BetweenThePrice * ProductInfo.TotalNum;
        }
        /// <summary>
        /// No default and no change callback, so ProductInfo is null until a caller or binding sets
        /// it.
        /// </summary>
        public static DependencyProperty ProductInfoProperty = DependencyProperty.Register("ProductInfo", typeof(SaleOrderDetailsModel), typeof(OrderRefundInfoTabItem), new PropertyMetadata());
        public SaleOrderDetailsModel ProductInfo
        {
            get { return (SaleOrderDetailsModel)GetValue(ProductInfoProperty); }
            set { SetValue(ProductInfoProperty, value); }
        }

        /// <summary>
        /// The default image is looked up once, when this static field is initialised, and that
        /// same object is the default for every instance. It needs Application.Current to exist at
        /// that point.
        /// </summary>
        public static DependencyProperty GoodImageProperty = DependencyProperty.Register("GoodImage", typeof(ImageSource), typeof(OrderRefundInfoTabItem), new PropertyMetadata(Application.Current.FindResource("Images.Demo.Good.None") as BitmapImage));
        public ImageSource GoodImage
        {
            get { return (ImageSource)GetValue(GoodImageProperty); }
            set
            {
                SetValue(GoodImageProperty, value);

            }
        }

        /// <summary>
        /// Each string property below follows one pattern: a plain wrapper over GetValue and
        /// SetValue whose default text is the property's own name. Nothing in this class reads them
        /// or derives one from another.
        /// </summary>
        public static DependencyProperty UnitPriceProperty = DependencyProperty.Register("UnitPrice", typeof(string), typeof(OrderRefundInfoTabItem), new PropertyMetadata("UnitPrice"));
        public string UnitPrice
        {
            get { return (string)GetValue(UnitPriceProperty); }
            set
            {
                SetValue(UnitPriceProperty, value);
            }
        }
        public static DependencyProperty GoodCodeProperty = DependencyProperty.Register("GoodCode", typeof(string), typeof(OrderRefundInfoTabItem), new PropertyMetadata("GoodCode"));
        public string GoodCode
        {
            get { return (string)GetValue(GoodCodeProperty); }
            set
            {
                SetValue(GoodCodeProperty, value);
            }
        }
        public static DependencyProperty GoodNameProperty = DependencyProperty.Register("GoodName", typeof(string), typeof(OrderRefundInfoTabItem), new PropertyMetadata("GoodName"));
        public string GoodName
        {
            get { return (string)GetValue(GoodNameProperty); }
            set
            {
                SetValue(GoodNameProperty, value);
            }
        }
        public static DependencyProperty GoodMemoProperty = DependencyProperty.Register("GoodMemo", typeof(string), typeof(OrderRefundInfoTabItem), new PropertyMetadata("GoodMemo"));
        public string GoodMemo
        {
            get { return (string)GetValue(GoodMemoProperty); }
            set
            {
                SetValue(GoodMemoProperty, value);
            }
        }
        public static DependencyProperty AmountProperty = DependencyProperty.Register("Amount", typeof(string), typeof(OrderRefundInfoTabItem), new PropertyMetadata("Amount"));
        public string Amount
        {
            get { return (string)GetValue(AmountProperty); }
            set
            {
                SetValue(AmountProperty, value);
            }
        }
        public static DependencyProperty RefundPriceProperty = DependencyProperty.Register("RefundPrice", typeof(string), typeof(OrderRefundInfoTabItem), new PropertyMetadata("RefundPrice"));
        public string RefundPrice
        {
            get { return (string)GetValue(RefundPriceProperty); }
            set
            {
                SetValue(RefundPriceProperty, value);
            }
        }
        public static DependencyProperty GoodUnitProperty = DependencyProperty.Register("GoodUnit", typeof(string), typeof(OrderRefundInfoTabItem), new PropertyMetadata("GoodUnit"));
        public string GoodUnit
        {
            get { return (string)GetValue(GoodUnitProperty); }
            set
            {
                SetValue(GoodUnitProperty, value);
            }
        }
        /// <summary>
        /// RefundQty and RefundPrice are kept as text; no arithmetic links them to Amount or to the
        /// model's total here.
        /// </summary>
        public static DependencyProperty RefundQtyProperty = DependencyProperty.Register("RefundQty", typeof(string), typeof(OrderRefundInfoTabItem), new PropertyMetadata("RefundQty"));
        public string RefundQty
        {
            get { return (string)GetValue(RefundQtyProperty); }
            set
            {
                SetValue(RefundQtyProperty, value);
            }
        }
        public static DependencyProperty ReasonProperty = DependencyProperty.Register("Reason", typeof(string), typeof(OrderRefundInfoTabItem), new PropertyMetadata("Reason"));
        public string Reason
        {
            get { return (string)GetValue(ReasonProperty); }
            set
            {
                SetValue(ReasonProperty, value);
            }
        }
        public static DependencyProperty StatusProperty = DependencyProperty.Register("Status", typeof(string), typeof(OrderRefundInfoTabItem), new PropertyMetadata("Status"));
        public string Status
        {
            get { return (string)GetValue(StatusProperty); }
            set
            {
                SetValue(StatusProperty, value);
            }
        }
        public static DependencyProperty MemoProperty = DependencyProperty.Register("Memo", typeof(string), typeof(OrderRefundInfoTabItem), new PropertyMetadata("Memo"));
        public string Memo
        {
            get { return (string)GetValue(MemoProperty); }
            set
            {
                SetValue(MemoProperty, value);
            }
        }
        /// <summary>
        /// This is separate from ProductInfo.TotalAmount. The model constructor does not fill it,
        /// so it shows its default text unless set from outside.
        /// </summary>
        public static DependencyProperty TotalAmountProperty = DependencyProperty.Register("TotalAmount", typeof(string), typeof(OrderRefundInfoTabItem), new PropertyMetadata("TotalAmount"));
        public string TotalAmount
        {
            get { return (string)GetValue(TotalAmountProperty); }
            set
            {
                SetValue(TotalAmountProperty, value);
            }
        }
    }
}
