/*
 * Code-behind for a WPF page that shows an order change. It holds the order's header, payment,
 * delivery, invoice, staff and quantity values as dependency properties that the XAML binds to.
 * Button clicks are routed to other pages through NavService by page type. The static GetViews
 * builds the set of region views the shell loads for this page: the layout, the header, the
 * navigation bar and this view as main content. Each instance records in IsAlive whether it is
 * loaded, and the shared Esc handler checks that flag so that only a loaded page navigates back.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using Raldalin.RetailPos.Common.Enums;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using SysDrawing = System.Drawing;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// Code behind for OrderChangeDetailView.xaml
    /// </summary>
    public partial class OrderChangeDetailView
    {
        public bool IsGotoCash = false;

        /// <summary>
        /// Wires the loaded-state flag and the Esc shortcut. The handlers are attached once per
        /// instance, so the Loaded/Unloaded pair can toggle IsAlive many times as the page enters
        /// and leaves the tree.
        /// </summary>
        public OrderChangeDetailView()
        {
            // Builds the visual tree from the XAML. The named controls and the bindings to the
            // properties below exist only after this call.
            InitializeComponent();

            // IsAlive becomes true when WPF adds the page to a loaded element tree and false when
            // it is removed. It therefore tracks whether this instance is currently part of the
            // displayed tree.
            Loaded += (s, e) =>
                {
                    IsAlive = true;
                };
            Unloaded += (s, e) =>
            {
                IsAlive = false;
            };

            // Esc presses come from a shared source, so every constructed instance receives them.
            // The IsAlive check below limits the response to a page that is currently loaded.
            KeyEventCenter.EscPressed += (s, e) =>
              {
                  if (!IsAlive)
                      return;

                  // Reuses the Back button's handler, which ignores its sender and arguments, so
                  // passing null for both is acceptable. Pressing Esc on this page therefore opens
                  // OrderView.
                  Back_Click(null, null);
              };
        }


        /// <summary>
        /// Written only by the Loaded and Unloaded handlers. It starts false, so Esc does nothing
        /// between construction and the first Loaded event.
        /// </summary>
        private bool IsAlive { get; set; }

        private void AddTestData()
        {
            
        }

        #region 页面载入
        //具体页面将该方法实例化调用
        public static object[] GetViews()
        {
            // Each RegionView pairs a target region name with a view name. The first three entries
            // fill the layout, header and back-navigation regions, and the last puts this page
            // into MainContent.
            return new[]
                {
                    new RegionView<MainLayout>("LayoutRegion", "MainLayout"),//主布局
                    new RegionView<HeadBar>("HeaderRegion", "Header"),       //头部
                    new RegionView<NavigationBar>("NavigationRegion", "Navigation"),//左边返回栏
                    CurrentView()   //当前布局
                };
        }

        //读取当前页面作为主内容
        public static object CurrentView()
        {
            // Frame 0 is CurrentView itself, so frame 1 is its caller. When GetViews calls it, the
            // method found is GetViews, whose ReflectedType is OrderChangeDetailView.
            MethodBase methodBase = new System.Diagnostics.StackTrace().GetFrame(1).GetMethod();
            // The view name comes from the calling class, not from a literal. Called from GetViews
            // here, it yields "OrderChangeDetailView". Called from a method of another class, it
            // would yield that class's name while still building an OrderChangeDetailView region.
            return new RegionView<OrderChangeDetailView>("MainContent", methodBase.ReflectedType.Name);
        }
        #endregion


        #region 依赖属性

        /// <summary>
        /// 单号
        /// </summary>
        public static DependencyProperty OrderIdProperty = DependencyProperty.Register("OrderId", typeof (string), typeof (OrderChangeDetailView), new PropertyMetadata("订单号"));

        /// <summary>
        /// WPF bindings and styles read and write OrderIdProperty directly through GetValue and
        /// SetValue, bypassing this wrapper. The wrapper must therefore stay a plain pass-through,
        /// and the same holds for every property below. The registered name "OrderId" is the name
        /// XAML bindings resolve.
        /// </summary>
        public string OrderId
        {
            get { return (string)GetValue(OrderIdProperty); }
            set { SetValue(OrderIdProperty, value); }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        public static DependencyProperty CreateTimeProperty = DependencyProperty.Register("CreateTime", typeof(string), typeof(OrderChangeDetailView), new PropertyMetadata("创建时间"));
        /// <summary>
        /// Stored as a string, like every property here except IsShopOrder. Callers must format
        /// dates and amounts before assigning them, because the view does no conversion.
        /// </summary>
        public string CreateTime
        {
            get { return (string)GetValue(CreateTimeProperty); }
            set { SetValue(CreateTimeProperty, value); }
        }

        /// <summary>
        /// 门店订单
        /// </summary>
        public static DependencyProperty IsShopOrderProperty = DependencyProperty.Register("IsShopOrder", typeof(bool), typeof(OrderChangeDetailView), new PropertyMetadata(true));
        /// <summary>
        /// The only non-string property. It defaults to true, so a view where it is never assigned
        /// treats the order as a shop order.
        /// </summary>
        public bool IsShopOrder
        {
            get { return (bool)GetValue(IsShopOrderProperty); }
            set { SetValue(IsShopOrderProperty, value); }
        }

        /// <summary>
        /// 会员姓名
        /// </summary>
        public static DependencyProperty MemberNameProperty = DependencyProperty.Register("MemberName", typeof(string), typeof(OrderChangeDetailView), new PropertyMetadata("MemberName"));

        /// <summary>
        /// Most defaults are caption text, but MemberName's default is the literal property name,
        /// so an unassigned view shows "MemberName".
        /// </summary>
        public string MemberName
        {
            get { return (string)GetValue(MemberNameProperty); }
            set { SetValue(MemberNameProperty, value); }
        }

        /// <summary>
        /// 会员单号
        /// </summary>
        public static DependencyProperty MemberIdProperty = DependencyProperty.Register("MemberId", typeof(string), typeof(OrderChangeDetailView), new PropertyMetadata("会员号"));

        public string MemberId
        {
            get { return (string)GetValue(MemberIdProperty); }
            set { SetValue(MemberIdProperty, value); }
        }

        /// <summary>
        /// 状态
        /// </summary>
        public static DependencyProperty StatusProperty = DependencyProperty.Register("Status", typeof(string), typeof(OrderChangeDetailView), new PropertyMetadata("状态"));

        public string Status
        {
            get { return (string)GetValue(StatusProperty); }
            set { SetValue(StatusProperty, value); }
        }

        /// <summary>
        /// 商品总额
        /// </summary>
        public static DependencyProperty TotalAmountProperty = DependencyProperty.Register("TotalAmount", typeof(string), typeof(OrderChangeDetailView), new PropertyMetadata("商品总额"));

        /// <summary>
        /// Until it is set, each string property shows its metadata default caption rather than an
        /// empty value. Assigning null stores null as the local value instead of restoring that
        /// default; only clearing the local value brings the caption back.
        /// </summary>
        public string TotalAmount
        {
            get { return (string)GetValue(TotalAmountProperty); }
            set { SetValue(TotalAmountProperty, value); }
        }

        /// <summary>
        /// 优惠金额
        /// </summary>
        public static DependencyProperty DiscountProperty = DependencyProperty.Register("Discount", typeof(string), typeof(OrderChangeDetailView), new PropertyMetadata("优惠小计"));

        public string Discount
        {
            get { return (string)GetValue(DiscountProperty); }
            set { SetValue(DiscountProperty, value); }
        }

        /// <summary>
        /// 收款金额
        /// </summary>
        public static DependencyProperty CashAmountProperty = DependencyProperty.Register("CashAmount", typeof(string), typeof(OrderChangeDetailView), new PropertyMetadata("收款金额"));

        public string CashAmount
        {
            get { return (string)GetValue(CashAmountProperty); }
            set { SetValue(CashAmountProperty, value); }
        }

        /// <summary>
        /// 现金支付金额
        /// </summary>
        public static DependencyProperty PayAmountProperty = DependencyProperty.Register("PayAmount", typeof(string), typeof(OrderChangeDetailView), new PropertyMetadata("实收金额"));

        /// <summary>
        /// TotalAmount, Discount, CashAmount, PayAmount, SubZero, PurchaseAmount and OddChange are
        /// independent strings. Nothing in this class derives one from another, so whoever fills
        /// them must keep the figures consistent with each other.
        /// </summary>
        public string PayAmount
        {
            get { return (string)GetValue(PayAmountProperty); }
            set { SetValue(PayAmountProperty, value); }
        }

        /// <summary>
        /// 抹零金额
        /// </summary>
        public static DependencyProperty SubZeroProperty = DependencyProperty.Register("SubZero", typeof(string), typeof(OrderChangeDetailView), new PropertyMetadata("抹零金额"));

        public string SubZero
        {
            get { return (string)GetValue(SubZeroProperty); }
            set { SetValue(SubZeroProperty, value); }
        }

        /// <summary>
        /// 应付金额
        /// </summary>
        public static DependencyProperty PurchaseAmountProperty = DependencyProperty.Register("PurchaseAmount", typeof(string), typeof(OrderChangeDetailView), new PropertyMetadata("应付金额"));

        public string PurchaseAmount
        {
            get { return (string)GetValue(PurchaseAmountProperty); }
            set { SetValue(PurchaseAmountProperty, value); }
        }

        /// <summary>
        /// 找零金额
        /// </summary>
        public static DependencyProperty OddChangeProperty = DependencyProperty.Register("OddChange", typeof(string), typeof(OrderChangeDetailView), new PropertyMetadata("找零金额"));

        public string OddChange
        {
            get { return (string)GetValue(OddChangeProperty); }
            set { SetValue(OddChangeProperty, value); }
        }

        /// <summary>
        /// 付款方式
        /// </summary>
        public static DependencyProperty PayMethodProperty = DependencyProperty.Register("PayMethod", typeof(string), typeof(OrderChangeDetailView), new PropertyMetadata("付款方式"));

        public string PayMethod
        {
            get { return (string)GetValue(PayMethodProperty); }
            set { SetValue(PayMethodProperty, value); }
        }

        /// <summary>
        /// 配送方式
        /// </summary>
        public static DependencyProperty DelieveMethodProperty = DependencyProperty.Register("DelieveMethod", typeof(string), typeof(OrderChangeDetailView), new PropertyMetadata("配送方式"));

        /// <summary>
        /// DelieveMethod, DelieveFee, ExpectDelieveDate, DelieveId and Deliever are bound by their
        /// registered names. Renaming any of them means changing both the Register string and the
        /// XAML bindings together.
        /// </summary>
        public string DelieveMethod
        {
            get { return (string)GetValue(DelieveMethodProperty); }
            set { SetValue(DelieveMethodProperty, value); }
        }

        /// <summary>
        /// 运费
        /// </summary>
        public static DependencyProperty DelieveFeeProperty = DependencyProperty.Register("DelieveFee", typeof(string), typeof(OrderChangeDetailView), new PropertyMetadata("运费"));

        public string DelieveFee
        {
            get { return (string)GetValue(DelieveFeeProperty); }
            set { SetValue(DelieveFeeProperty, value); }
        }

        /// <summary>
        /// 期望送货日期
        /// </summary>
        public static DependencyProperty ExpectDelieveDateProperty = DependencyProperty.Register("ExpectDelieveDate", typeof(string), typeof(OrderChangeDetailView), new PropertyMetadata("期望送货日期"));

        public string ExpectDelieveDate
        {
            get { return (string)GetValue(ExpectDelieveDateProperty); }
            set { SetValue(ExpectDelieveDateProperty, value); }
        }

        /// <summary>
        /// 快递号
        /// </summary>
        public static DependencyProperty DelieveIdProperty = DependencyProperty.Register("DelieveId", typeof(string), typeof(OrderChangeDetailView), new PropertyMetadata("快递单号"));

        public string DelieveId
        {
            get { return (string)GetValue(DelieveIdProperty); }
            set { SetValue(DelieveIdProperty, value); }
        }

        /// <summary>
        /// 物流名字
        /// </summary>
        public static DependencyProperty DelieverProperty = DependencyProperty.Register("Deliever", typeof(string), typeof(OrderChangeDetailView), new PropertyMetadata("物流名称"));

        public string Deliever
        {
            get { return (string)GetValue(DelieverProperty); }
            set { SetValue(DelieverProperty, value); }
        }

        /// <summary>
        /// 发票类型
        /// </summary>
        public static DependencyProperty InvoiceTypeProperty = DependencyProperty.Register("InvoiceType", typeof(string), typeof(OrderChangeDetailView), new PropertyMetadata("发票类型"));

        public string InvoiceType
        {
            get { return (string)GetValue(InvoiceTypeProperty); }
            set { SetValue(InvoiceTypeProperty, value); }
        }

        /// <summary>
        /// 发票抬头
        /// </summary>
        public static DependencyProperty InvoiceTitleProperty = DependencyProperty.Register("InvoiceTitle", typeof(string), typeof(OrderChangeDetailView), new PropertyMetadata("发票类型"));

        public string InvoiceTitle
        {
            get { return (string)GetValue(InvoiceTitleProperty); }
            set { SetValue(InvoiceTitleProperty, value); }
        }

        /// <summary>
        /// 发票内容
        /// </summary>
        public static DependencyProperty InvoiceContentProperty = DependencyProperty.Register("InvoiceContent", typeof(string), typeof(OrderChangeDetailView), new PropertyMetadata("发票内容"));

        public string InvoiceContent
        {
            get { return (string)GetValue(InvoiceContentProperty); }
            set { SetValue(InvoiceContentProperty, value); }
        }

        /// <summary>
        /// 收银员
        /// </summary>
        public static DependencyProperty CashierNameProperty = DependencyProperty.Register("CashierName", typeof(string), typeof(OrderChangeDetailView), new PropertyMetadata("收银员"));

        /// <summary>
        /// CashierName, SalesName and ReturnScore follow the same pattern as the rest: a string
        /// value with a caption default, set from outside and only displayed here.
        /// </summary>
        public string CashierName
        {
            get { return (string)GetValue(CashierNameProperty); }
            set { SetValue(CashierNameProperty, value); }
        }

        /// <summary>
        /// 销售员
        /// </summary>
        public static DependencyProperty SalesNameProperty = DependencyProperty.Register("SalesName", typeof(string), typeof(OrderChangeDetailView), new PropertyMetadata("收银员"));

        public string SalesName
        {
            get { return (string)GetValue(SalesNameProperty); }
            set { SetValue(SalesNameProperty, value); }
        }

        /// <summary>
        /// 返回积分
        /// </summary>
        public static DependencyProperty ReturnScoreProperty = DependencyProperty.Register("ReturnScore", typeof(string), typeof(OrderChangeDetailView), new PropertyMetadata("收银员"));

        public string ReturnScore
        {
            get { return (string)GetValue(ReturnScoreProperty); }
            set { SetValue(ReturnScoreProperty, value); }
        }

        /// <summary>
        /// 优惠券
        /// </summary>
        public static DependencyProperty VoucherProperty = DependencyProperty.Register("Voucher", typeof(string), typeof(OrderChangeDetailView), new PropertyMetadata("优惠券"));

        public string Voucher
        {
            get { return (string)GetValue(VoucherProperty); }
            set { SetValue(VoucherProperty, value); }
        }

        /// <summary>
        /// 商品数量
        /// </summary>
        public static DependencyProperty GoodCountProperty = DependencyProperty.Register("GoodCount", typeof(string), typeof(OrderChangeDetailView), new PropertyMetadata("商品数量"));

        /// <summary>
        /// 商品数量
        /// </summary>
        public string GoodCount
        {
            get { return (string)GetValue(GoodCountProperty); }
            set { SetValue(GoodCountProperty, value); }
        }

        /// <summary>
        /// 新订单商品总数量
        /// </summary>
        public static DependencyProperty NewQtyProperty = DependencyProperty.Register("NewQty", typeof(string), typeof(OrderChangeDetailView), new PropertyMetadata("NewQty"));

        /// <summary>
        /// NewQty and NewAmount default to their own property names as text, as MemberName does. An
        /// unassigned value is therefore visible on screen as the name itself.
        /// </summary>
        public string NewQty
        {
            get { return (string)GetValue(NewQtyProperty); }
            set { SetValue(NewQtyProperty, value); }
        }

        /// <summary>
        /// 新订单商品总金额
        /// </summary>
        public static DependencyProperty NewAmountProperty = DependencyProperty.Register("NewAmount", typeof(string), typeof(OrderChangeDetailView), new PropertyMetadata("NewAmount"));

        public string NewAmount
        {
            get { return (string)GetValue(NewAmountProperty); }
            set { SetValue(NewAmountProperty, value); }
        }

        #endregion

        #region 公有事件
        /// <summary>
        /// 返回
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Back_Click(object sender, RoutedEventArgs e)
        {
            // Navigates by page type. This is also the Esc target wired in the constructor, so
            // changing the destination here changes both paths.
            NavService.NavigateToPage<OrderView>();
        }

        /// <summary>
        /// 支付详情
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PayDetail_Click(object sender, RoutedEventArgs e)
        {
            // Opens the payment detail page. None of this view's properties are passed along in
            // this call, so the target page gets its data by other means.
            NavService.NavigateToPage<PayDetailView>();
        }

        #endregion

        //确认
        private void Submit_Click(object sender, RoutedEventArgs e)
        {
            // Moves to OrderChangeConformView to confirm the change. No argument is passed and no
            // check runs before navigating.
            NavService.NavigateToPage<OrderChangeConformView>();
        }
    }
}
