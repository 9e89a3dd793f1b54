/*
 * A WPF user control that shows one order's change or refund summary as a set of string dependency
 * properties, each bound from XAML and starting out with placeholder label text. The static
 * GetViews and CurrentView methods describe which view goes into which named region: three fixed
 * regions and this control in "MainContent". Instances follow their own Loaded/Unloaded events in
 * IsAlive, so the shared Esc-key event only sends the user back while this view is actually shown.
 * The Back, PayDetail and Original buttons each hand off to NavService to open another page.
 */
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using Raldalin.RetailPos.Style;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// OrderChangeInfoView.xaml 的交互逻辑
    /// </summary>
    public partial class OrderChangeInfoView : UserControl
    {
        public bool IsGotoCash = false;
        /// <summary>
        /// Wires up the lifetime tracking and the Esc shortcut. This must happen in the constructor
        /// so that the Esc handler exists before the control is first shown.
        /// </summary>
        public OrderChangeInfoView()
        {
            InitializeComponent();
            // Loaded can fire again each time the control is put back into the visual tree, so
            // IsAlive becomes true on every re-show, not just the first.
            Loaded += (s, e) =>
            {
                IsAlive = true;
            };
            Unloaded += (s, e) => { IsAlive = false; };
            // EscPressed is reached through the KeyEventCenter type rather than through this
            // instance. The subscription is never removed, so it outlives Unloaded, and every
            // constructed instance adds another handler.
            KeyEventCenter.EscPressed += (s, e) =>
            {
                // Without this guard, an instance that has been unloaded would still navigate to
                // OrderView whenever Esc is pressed anywhere.
                if (!IsAlive) return;
                // Back_Click ignores both of its arguments, so passing null for the sender and
                // event args works.
                Back_Click(null, null);
            };
        }
        /// <summary>
        /// False from construction until the first Loaded, true while loaded, and false again after
        /// Unloaded. It is read only by the Esc handler.
        /// </summary>
        private bool IsAlive { get; set; }
        private void AddTestData()
        {
        }
        private void AddDetailData()
        {
        }
        /// <summary>
        /// Builds the full page description: the main layout, header and navigation regions keep
        /// the same views, and only the content region changes. Because CurrentView is called
        /// directly from here, its caller is GetViews, and the content view's name comes out as
        /// "OrderChangeInfoView".
        /// </summary>
        public static object[] GetViews()
        {
            return new object[]
            {
                new RegionView<MainLayout>("LayoutRegion", "MainLayout"), //主布局不变
                new RegionView<HeadBar>("HeaderRegion", "Header"), //头部不变
                new RegionView<NavigationBar>("NavigationRegion", "Navigation"), //导航不变
                CurrentView() //内容变化
            };
        }
        /// <summary>
        /// Returns a descriptor that places an OrderChangeInfoView in the "MainContent" region,
        /// named after the class that called this method. For example, a call from a method
        /// declared on OrderView would give the name "OrderView".
        /// </summary>
        public static object CurrentView()
        {
            // Frame 0 of a new StackTrace is CurrentView itself, so frame 1 is the method that
            // called it.
            var method = new StackTrace().GetFrame(1).GetMethod();
            // ReflectedType is the type the calling method was obtained through, and its short
            // Name (without namespace) becomes the region view's name.
            return new RegionView<OrderChangeInfoView>("MainContent", method.ReflectedType.Name);
        }
        #region 属性

        #region OrderId
        /// <summary>
        /// OrderId 依赖项属性注册
        /// </summary>
        public static DependencyProperty OrderIdProperty
            = DependencyProperty.Register("OrderId", typeof(string), typeof(OrderChangeInfoView),
                new PropertyMetadata("订单号"));

        /// <summary>
        /// This CLR wrapper only forwards to GetValue/SetValue. Bindings and styles write through
        /// SetValue directly, so any logic added to this setter would be skipped when the value
        /// arrives through a binding. Until a value is set, reads return the registered default
        /// "订单号".
        /// </summary>
        public string OrderId
        {
            get { return (string)GetValue(OrderIdProperty); }
            set { SetValue(OrderIdProperty, value); }
        }
        #endregion

        #region CreateTime
        /// <summary>
        /// CreateTime 依赖项属性注册
        /// </summary>
        public static DependencyProperty CreateTimeProperty
            = DependencyProperty.Register("CreateTime", typeof(string), typeof(OrderChangeInfoView),
                new PropertyMetadata("创建时间"));

        /// <summary>
        /// Typed as string like every other display field here. The time arrives already formatted,
        /// and this control does no parsing or date formatting of its own.
        /// </summary>
        public string CreateTime
        {
            get { return (string)GetValue(CreateTimeProperty); }
            set { SetValue(CreateTimeProperty, value); }
        }
        #endregion

        #region MemberName
        /// <summary>
        /// MemberName 依赖项属性注册
        /// </summary>
        public static DependencyProperty MemberNameProperty
            = DependencyProperty.Register("MemberName", typeof(string), typeof(OrderChangeInfoView),
                new PropertyMetadata("MemberName"));

        /// <summary>
        /// The default is the literal property name "MemberName", so an unbound field shows that
        /// word rather than empty text.
        /// </summary>
        public string MemberName
        {
            get { return (string)GetValue(MemberNameProperty); }
            set { SetValue(MemberNameProperty, value); }
        }
        #endregion

        #region MemberId
        /// <summary>
        /// MemberId 依赖项属性注册
        /// </summary>
        public static DependencyProperty MemberIdProperty
            = DependencyProperty.Register("MemberId", typeof(string), typeof(OrderChangeInfoView),
                new PropertyMetadata("会员号"));

        public string MemberId
        {
            get { return (string)GetValue(MemberIdProperty); }
            set { SetValue(MemberIdProperty, value); }
        }
        #endregion

        #region Status
        /// <summary>
        /// Status 依赖项属性注册
        /// </summary>
        public static DependencyProperty StatusProperty
            = DependencyProperty.Register("Status", typeof(string), typeof(OrderChangeInfoView),
                new PropertyMetadata("状态"));

        public string Status
        {
            get { return (string)GetValue(StatusProperty); }
            set { SetValue(StatusProperty, value); }
        }
        #endregion

        #region TotalAmount
        /// <summary>
        /// TotalAmount 依赖项属性注册
        /// </summary>
        public static DependencyProperty TotalAmountProperty
            = DependencyProperty.Register("TotalAmount", typeof(string), typeof(OrderChangeInfoView),
                new PropertyMetadata("商品总额"));

        /// <summary>
        /// Amounts are stored as strings, so the caller decides currency format and rounding.
        /// Nothing in this class converts or sums them.
        /// </summary>
        public string TotalAmount
        {
            get { return (string)GetValue(TotalAmountProperty); }
            set { SetValue(TotalAmountProperty, value); }
        }
        #endregion

        #region Discount
        /// <summary>
        /// Discount 依赖项属性注册
        /// </summary>
        public static DependencyProperty DiscountProperty
            = DependencyProperty.Register("Discount", typeof(string), typeof(OrderChangeInfoView),
                new PropertyMetadata("优惠小计"));

        public string Discount
        {
            get { return (string)GetValue(DiscountProperty); }
            set { SetValue(DiscountProperty, value); }
        }
        #endregion

        #region AddAmount
        /// <summary>
        /// AddAmount 依赖项属性注册
        /// </summary>
        public static DependencyProperty AddAmountProperty
            = DependencyProperty.Register("AddAmount", typeof(string), typeof(OrderChangeInfoView),
                new PropertyMetadata("AddAmount"));

        /// <summary>
        /// Defaults to the text "AddAmount" until a value is set, like the other fields whose
        /// default is their own name.
        /// </summary>
        public string AddAmount
        {
            get { return (string)GetValue(AddAmountProperty); }
            set { SetValue(AddAmountProperty, value); }
        }
        #endregion

        #region ChangeQty
        /// <summary>
        /// ChangeQty 依赖项属性注册
        /// </summary>
        public static DependencyProperty ChangeQtyProperty
            = DependencyProperty.Register("ChangeQty", typeof(string), typeof(OrderChangeInfoView),
                new PropertyMetadata("ChangeQty"));

        public string ChangeQty
        {
            get { return (string)GetValue(ChangeQtyProperty); }
            set { SetValue(ChangeQtyProperty, value); }
        }
        #endregion

        #region NewQty
        /// <summary>
        /// NewQty 依赖项属性注册
        /// </summary>
        public static DependencyProperty NewQtyProperty
            = DependencyProperty.Register("NewQty", typeof(string), typeof(OrderChangeInfoView),
                new PropertyMetadata("NewQty"));

        public string NewQty
        {
            get { return (string)GetValue(NewQtyProperty); }
            set { SetValue(NewQtyProperty, value); }
        }
        #endregion

        #region CashAmount
        /// <summary>
        /// CashAmount 依赖项属性注册
        /// </summary>
        public static DependencyProperty CashAmountProperty
            = DependencyProperty.Register("CashAmount", typeof(string), typeof(OrderChangeInfoView),
                new PropertyMetadata("收款金额"));

        /// <summary>
        /// CashAmount, PayAmount, SubZero, PurchaseAmount and OddChange are independent strings.
        /// The control does not check that, for example, the change matches cash received minus the
        /// amount due; the caller must supply consistent values.
        /// </summary>
        public string CashAmount
        {
            get { return (string)GetValue(CashAmountProperty); }
            set { SetValue(CashAmountProperty, value); }
        }
        #endregion

        #region PayAmount
        /// <summary>
        /// PayAmount 依赖项属性注册
        /// </summary>
        public static DependencyProperty PayAmountProperty
            = DependencyProperty.Register("PayAmount", typeof(string), typeof(OrderChangeInfoView),
                new PropertyMetadata("实收金额"));

        public string PayAmount
        {
            get { return (string)GetValue(PayAmountProperty); }
            set { SetValue(PayAmountProperty, value); }
        }
        #endregion

        #region SubZero
        /// <summary>
        /// SubZero 依赖项属性注册
        /// </summary>
        public static DependencyProperty SubZeroProperty
            = DependencyProperty.Register("SubZero", typeof(string), typeof(OrderChangeInfoView),
                new PropertyMetadata("抹零金额"));

        public string SubZero
        {
            get { return (string)GetValue(SubZeroProperty); }
            set { SetValue(SubZeroProperty, value); }
        }
        #endregion

        #region PurchaseAmount
        /// <summary>
        /// PurchaseAmount 依赖项属性注册
        /// </summary>
        public static DependencyProperty PurchaseAmountProperty
            = DependencyProperty.Register("PurchaseAmount", typeof(string), typeof(OrderChangeInfoView),
                new PropertyMetadata("应付金额"));

        /// <summary>
        /// Reads return the registered default "应付金额" until a value is set.
        /// </summary>
        public string PurchaseAmount
        {
            get { return (string)GetValue(PurchaseAmountProperty); }
            set { SetValue(PurchaseAmountProperty, value); }
        }
        #endregion

        #region OddChange
        /// <summary>
        /// OddChange 依赖项属性注册
        /// </summary>
        public static DependencyProperty OddChangeProperty
            = DependencyProperty.Register("OddChange", typeof(string), typeof(OrderChangeInfoView),
                new PropertyMetadata("找零金额"));

        /// <summary>
        /// Set by the caller like every other field here; it is not derived from CashAmount or
        /// PurchaseAmount.
        /// </summary>
        public string OddChange
        {
            get { return (string)GetValue(OddChangeProperty); }
            set { SetValue(OddChangeProperty, value); }
        }
        #endregion

        #region PayMethod
        /// <summary>
        /// PayMethod 依赖项属性注册
        /// </summary>
        public static DependencyProperty PayMethodProperty
            = DependencyProperty.Register("PayMethod", typeof(string), typeof(OrderChangeInfoView),
                new PropertyMetadata("付款方式"));

        public string PayMethod
        {
            get { return (string)GetValue(PayMethodProperty); }
            set { SetValue(PayMethodProperty, value); }
        }
        #endregion

        #region CashierName
        /// <summary>
        /// CashierName 依赖项属性注册
        /// </summary>
        public static DependencyProperty CashierNameProperty
            = DependencyProperty.Register("CashierName", typeof(string), typeof(OrderChangeInfoView),
                new PropertyMetadata("收银员"));

        /// <summary>
        /// CashierName, SalesName and ReturnScore are separate properties with separate storage,
        /// even though all three registrations use the same default text "收银员".
        /// </summary>
        public string CashierName
        {
            get { return (string)GetValue(CashierNameProperty); }
            set { SetValue(CashierNameProperty, value); }
        }
        #endregion

        #region SalesName
        /// <summary>
        /// SalesName 依赖项属性注册
        /// </summary>
        public static DependencyProperty SalesNameProperty
            = DependencyProperty.Register("SalesName", typeof(string), typeof(OrderChangeInfoView),
                new PropertyMetadata("收银员"));

        public string SalesName
        {
            get { return (string)GetValue(SalesNameProperty); }
            set { SetValue(SalesNameProperty, value); }
        }
        #endregion

        #region ReturnScore
        /// <summary>
        /// ReturnScore 依赖项属性注册
        /// </summary>
        public static DependencyProperty ReturnScoreProperty
            = DependencyProperty.Register("ReturnScore", typeof(string), typeof(OrderChangeInfoView),
                new PropertyMetadata("收银员"));

        public string ReturnScore
        {
            get { return (string)GetValue(ReturnScoreProperty); }
            set { SetValue(ReturnScoreProperty, value); }
        }
        #endregion

        #region Voucher
        /// <summary>
        /// Voucher 依赖项属性注册
        /// </summary>
        public static DependencyProperty VoucherProperty
            = DependencyProperty.Register("Voucher", typeof(string), typeof(OrderChangeInfoView),
                new PropertyMetadata("优惠券"));

        public string Voucher
        {
            get { return (string)GetValue(VoucherProperty); }
            set { SetValue(VoucherProperty, value); }
        }
        #endregion

        #region GoodCount
        /// <summary>
        /// GoodCount 依赖项属性注册
        /// </summary>
        public static DependencyProperty GoodCountProperty
            = DependencyProperty.Register("GoodCount", typeof(string), typeof(OrderChangeInfoView),
                new PropertyMetadata("商品数量"));

        public string GoodCount
        {
            get { return (string)GetValue(GoodCountProperty); }
            set { SetValue(GoodCountProperty, value); }
        }
        #endregion

        #region RefundAmount
        /// <summary>
        /// RefundAmount 依赖项属性注册
        /// </summary>
        public static DependencyProperty RefundAmountProperty
            = DependencyProperty.Register("RefundAmount", typeof(string), typeof(OrderChangeInfoView),
                new PropertyMetadata("RefundAmount"));

        /// <summary>
        /// The refund fields from here to CashRefundAmount default to their own property names.
        /// They are shown only as text and not combined with each other.
        /// </summary>
        public string RefundAmount
        {
            get { return (string)GetValue(RefundAmountProperty); }
            set { SetValue(RefundAmountProperty, value); }
        }
        #endregion

        #region RefundQty
        /// <summary>
        /// RefundQty 依赖项属性注册
        /// </summary>
        public static DependencyProperty RefundQtyProperty
            = DependencyProperty.Register("RefundQty", typeof(string), typeof(OrderChangeInfoView),
                new PropertyMetadata("RefundQty"));

        public string RefundQty
        {
            get { return (string)GetValue(RefundQtyProperty); }
            set { SetValue(RefundQtyProperty, value); }
        }
        #endregion

        #region MemberRefundAmount
        /// <summary>
        /// MemberRefundAmount 依赖项属性注册
        /// </summary>
        public static DependencyProperty MemberRefundAmountProperty
            = DependencyProperty.Register("MemberRefundAmount", typeof(string), typeof(OrderChangeInfoView),
                new PropertyMetadata("MemberRefundAmount"));

        public string MemberRefundAmount
        {
            get { return (string)GetValue(MemberRefundAmountProperty); }
            set { SetValue(MemberRefundAmountProperty, value); }
        }
        #endregion

        #region CashRefundAmount
        /// <summary>
        /// CashRefundAmount 依赖项属性注册
        /// </summary>
        public static DependencyProperty CashRefundAmountProperty
            = DependencyProperty.Register("CashRefundAmount", typeof(string), typeof(OrderChangeInfoView),
                new PropertyMetadata("CashRefundAmount"));

        /// <summary>
        /// Like the other refund fields, the value is passed through as given; the control does no
        /// arithmetic with it.
        /// </summary>
        public string CashRefundAmount
        {
            get { return (string)GetValue(CashRefundAmountProperty); }
            set { SetValue(CashRefundAmountProperty, value); }
        }
        #endregion

        #region 订单类型
        /// <summary>
        /// CurrentType 依赖项属性注册
        /// </summary>
        public static DependencyProperty CurrentTypeProperty
            = DependencyProperty.Register("CurrentType", typeof(Common.OrderType), typeof(OrderChangeInfoView),
                new PropertyMetadata(Common.OrderType.Normal));

        /// <summary>
        /// This property defaults to OrderType.Normal until a caller sets the kind of order being
        /// shown.
        /// </summary>
        public Common.OrderType CurrentType
        {
            // The cast cannot fail on a normal read, because the property is registered with type
            // Common.OrderType and WPF's SetValue rejects values of any other type. With no value
            // set, the read yields Common.OrderType.Normal.
            get { return (Common.OrderType)GetValue(CurrentTypeProperty); }
            set { SetValue(CurrentTypeProperty, value); }
        }
        #endregion
        #endregion

        /// <summary>
        /// Bound to the Back button and also invoked by the Esc handler with null arguments, so it
        /// must not depend on sender or e. It always goes to OrderView, whatever order type is
        /// being shown.
        /// </summary>
        private void Back_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<OrderView>(true, null);
        }

        /// <summary>
        /// Opens PayDetailView. No order data from this control is passed along, since the last
        /// argument is null.
        /// </summary>
        private void PayDetail_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<PayDetailView>(true, null);
        }

        /// <summary>
        /// Opens OrderDetailView with the same arguments as the other two buttons. The current
        /// OrderId is not handed over, so the target page must obtain the order it shows some other
        /// way.
        /// </summary>
        private void Original_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<OrderDetailView>(true, null);
        }
    }
}
