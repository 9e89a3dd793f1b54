/*
 * Shows the details of a mini-program refund order. SetContent loads the order by id, derives
 * quantity and amount totals, takes the first payment's way and state, and builds one
 * OrderRefundInfoTabItem per detail line; on a failed lookup it warns and returns to OrderView
 * instead. The click handlers move to payment details, to the original order's detail page, or
 * back to OrderMiniView. Esc acts as Back only while the view is loaded.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    ///小程序订单退单详情
    /// </summary>
    public partial class OrderMiniRefundInfoView : UserControl
    {
        public OrderMiniRefundInfoView()
        {
            InitializeComponent();
            this.Loaded += (s, e) =>
            {
                IsAlive = true;
            };
            this.Unloaded += (s, e) =>
            {
                IsAlive = false;
            };
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive) return;
                Back_Click(null, null);
            };
        }
        private bool IsAlive { get; set; }

        public void SetContent(long SaleId)
        {

            // A null result and an unsuccessful one both fall through to the else branch.
            var retModel = Api.OrderService.GetSaleOrderDetail(SaleId);
            if (retModel != null && retModel.Successed)
            {
                OrderInfo = retModel.Data;
                CreateTime = Formater.GetDateTimeSection(retModel.Data.CreateTime);
                // These totals are computed here rather than taken from the service, and they are
                // written back into OrderInfo before TotalReturnAmount uses them.
                OrderInfo.ProductTotalNum = OrderInfo.Details.Sum(o => o.TotalNum);
                // Each line's amount is unit price times quantity; for example, lines of −5 × 2
                // and −3 × 1 give −13.
                OrderInfo.ProductTotalAmount = OrderInfo.Details.Sum(o => o.BetweenThePrice * o.TotalNum);
                // Abs keeps the refund total positive whatever sign the amounts are stored with: a
                // product total of −13 and a delivery amount of −4 give 17, as do 13 and 4.
                TotalReturnAmount = Math.Abs(OrderInfo.ProductTotalAmount) + Math.Abs(OrderInfo.DeliveryAmont);
                StackDelivery.Visibility = (OrderInfo.DeliveryMethod == EOrderDeliveryType.Delivery) ? Visibility.Visible : Visibility.Collapsed;
                // The panel is cleared first so that calling SetContent again replaces the item
                // rows rather than appending to them.
                StackOrder.Children.Clear();
                // Only the first payment record is shown; with none, both labels are blanked so
                // values from a previously shown order do not linger.
                if (OrderInfo.PaymentDetails.Count > 0)
                {
                    PaywayName = OrderInfo.PaymentDetails[0].PayWayName;
                    PayState = OrderInfo.PaymentDetails[0].StateName;
                }
                else
                {
                    PaywayName = "";
                    PayState = "";
                }
                foreach (var item in OrderInfo.Details)
                {
                    var orderDetail = new OrderRefundInfoTabItem(item);
                    StackOrder.Children.Add(orderDetail);
                }
            }
            else
            {
                // On failure the user is warned and sent to OrderView, so the view is never left
                // showing a half-filled order.
                MessageCenter.ShowCautionMessage("查询不到该订单信息");
                Api.NavService.NavigateToPage<OrderView>(true);
            }
        }
        public SaleOrderInfoModel OrderInfo
        {
            get { return (SaleOrderInfoModel)GetValue(OrderInfoProperty); }
            set { SetValue(OrderInfoProperty, value); }
        }
        /// <summary>
        /// It has no default metadata, so OrderInfo stays null until SetContent succeeds, and the
        /// click handlers below dereference it.
        /// </summary>
        public static DependencyProperty OrderInfoProperty =
            DependencyProperty.Register("OrderInfo",typeof(SaleOrderInfoModel), typeof(OrderMiniRefundInfoView));

        public string CreateTime
        {
            get { return (string)GetValue(CreateTimeProperty); }
            set { SetValue(CreateTimeProperty, value); }
        }
        public static DependencyProperty CreateTimeProperty =
            DependencyProperty.Register("CreateTime", typeof(string), typeof(OrderMiniRefundInfoView), new PropertyMetadata("创建时间"));

        public string PaywayName
        {
            get { return (string)GetValue(PaywayNameProperty); }
            set { SetValue(PaywayNameProperty, value); }
        }
        public static DependencyProperty PaywayNameProperty =
            DependencyProperty.Register("PaywayName", typeof(string), typeof(OrderMiniRefundInfoView), new PropertyMetadata(""));

        public string PayState
        {
            get { return (string)GetValue(PayStateProperty); }
            set { SetValue(PayStateProperty, value); }
        }
        public static DependencyProperty PayStateProperty =
            DependencyProperty.Register("PayState", typeof(string), typeof(OrderMiniRefundInfoView), new PropertyMetadata(""));

        public Decimal TotalReturnAmount
        {
            get { return (Decimal)GetValue(TotalReturnAmountProperty); }
            set { SetValue(TotalReturnAmountProperty, value); }
        }
        public static DependencyProperty TotalReturnAmountProperty =
            DependencyProperty.Register("TotalReturnAmount", typeof(Decimal), typeof(OrderMiniRefundInfoView), new PropertyMetadata(0m));

        public static object[] GetViews()
        {
            return new object[]{
                new RegionView<MainLayout>("LayoutRegion", "MainLayout"),
                new RegionView<HeadBar>("HeaderRegion", "Header"),
                new RegionView<NavigationBar>("NavigationRegion", "Navigation"),
                CurrentView()
                };
        }

        /// <summary>
        /// Returns only the content entry; GetViews puts the main layout, header and navigation
        /// regions in front of it.
        /// </summary>
        public static object CurrentView()
        {
            return new RegionView<OrderMiniRefundInfoView>("MainContent", "OrderMiniRefundInfoView");
        }

        private void Back_Click(object sender, RoutedEventArgs e)
        {
            Api.NavService.NavigateToPage<OrderMiniView>(true);
        }

        private void PayDetail_Click(object sender, RoutedEventArgs e)
        {
            // NavigateToPage returns the page instance, and the order is handed to it after
            // navigation.
            var view = Api.NavService.NavigateToPage<PayDetailView>(true);
            view.Set(OrderInfo);
        }

        /// <summary>
        /// OriginalOrderId is nullable, so the click does nothing when the refund has no
        /// original order.
        /// </summary>
        private void Oranginal_Click(object sender, RoutedEventArgs e)
        {
            if (!OrderInfo.OriginalOrderId.HasValue) return;
            // Opens the original order's detail page and loads it by that id.
            var orderDetail = Api.NavService.NavigateToPage<OrderMiniDetailView>(true);
            orderDetail.SetContent(OrderInfo.OriginalOrderId.Value);
        }
    }
}
