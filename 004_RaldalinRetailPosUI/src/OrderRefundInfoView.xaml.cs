/*
 * Displays a refund order. SetContent fetches the sale order by id, then fills OrderInfo, a
 * formatted CreateTime, product totals, a joined PayMethod text and one OrderRefundInfoTabItem row
 * per detail line. When the fetch fails it shows a caution and returns to OrderView. The buttons
 * open payment details or the original order, or query refund progress; the query reloads through
 * SetContent once the state has left NoPay. Esc acts as Back only while the view is loaded, as
 * tracked by IsAlive.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// OrderRefundInfoView.xaml 的交互逻辑
    /// </summary>
    public partial class OrderRefundInfoView : UserControl
    {
        public OrderRefundInfoView()
        {
            InitializeComponent();

            Loaded += (s, e) => { IsAlive = true; };
            Unloaded += (s, e) => { IsAlive = false; };
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive) return;
                Back_Click(null, null);
            };
        }

        private bool IsAlive { get; set; }

        /// <summary>
        /// A null result and Successed false both take the error branch, where OrderInfo keeps
        /// whatever value it had before.
        /// </summary>
        public void SetContent(long SaleId)
        {
            var _result = Api.OrderService.GetSaleOrderDetail(SaleId);
            if (_result != null && _result.Successed == true)
            {
                OrderInfo = _result.Data;
                // The refund-progress button only appears while the refund is still in the NoPay
                // state (its money not yet paid back).
                if (OrderInfo.State == EOrderState.NoPay)
                    Btn_RefundQuery.Visibility = Visibility.Visible;
                else
                    Btn_RefundQuery.Visibility = Visibility.Collapsed;
                CreateTime = Formater.GetDateTimeSection(_result.Data.CreateTime);
                // Totals are computed here and written back onto the model. For example, a line of
                // 2 at 5.00 plus a line of 1 at 3.00 gives TotalNum 3 and amount 2×5.00 + 1×3.00 =
                // 13.00.
                OrderInfo.ProductTotalNum = OrderInfo.Details.Sum(o => o.TotalNum);
                OrderInfo.ProductTotalAmount = OrderInfo.Details.Sum(o => o.BetweenThePrice * o.TotalNum);
                // Starts empty, so for other bill types the text holds only the names of
                // successful payment ways.
                var payMethod = "";
                // NoMoney and Hang orders start PayMethod with their bill label and hide the
                // payment-detail button.
                if (OrderInfo.BillType == EOrderBillType.NoMoney)
                {
                    paymentDetail.Visibility = Visibility.Collapsed;
                    payMethod = "免单";
                }

                if (OrderInfo.BillType == EOrderBillType.Hang)
                {
                    paymentDetail.Visibility = Visibility.Collapsed;
                    payMethod = "挂账";
                }
                // Any payment records re-show the payment-detail button even for NoMoney or Hang
                // orders; successful payments are appended after the label, each followed by a
                // separator.
                if (OrderInfo.PaymentDetails.Count() > 0)
                {
                    paymentDetail.Visibility = Visibility.Visible;
                    foreach (var model in OrderInfo.PaymentDetails)
                    {
                        if (model.State == EPaymentState.Success)
                        {
                            payMethod += model.PayWayName + "、";
                        }
                    }
                    // Removes the trailing separator: successful payments A and B build "A、B、",
                    // which becomes "A、B".
                    payMethod = string.IsNullOrEmpty(payMethod) ? "" : payMethod.Substring(0, payMethod.Length - 1);
                }
                PayMethod = payMethod;
                // Clearing first stops rows from piling up when SetContent runs again, as
                // RefundQuery_Click does.
                StackOrder.Children.Clear();
                foreach (var model in OrderInfo.Details)
                {
                    OrderRefundInfoTabItem view = new OrderRefundInfoTabItem(model);
                    StackOrder.Children.Add(view);
                }
            }
            else
            {
                MessageCenter.ShowCautionMessage("查询不到该订单信息");
                // Leaves the view after the caution, so a failed lookup never shows stale rows.
                Api.NavService.NavigateToPage<OrderView>();

            }
        }

        /// <summary>
        /// Stays null until SetContent succeeds, yet the click handlers read it without a check.
        /// </summary>
        public static readonly DependencyProperty OrderInfoProperty =
            DependencyProperty.Register("OrderInfo", typeof(SaleOrderInfoModel), typeof(OrderRefundInfoView), new PropertyMetadata(null));

        public SaleOrderInfoModel OrderInfo
        {
            get { return (SaleOrderInfoModel)GetValue(OrderInfoProperty); }
            set { SetValue(OrderInfoProperty, value); }
        }

        /// <summary>
        /// The default strings appear until SetContent replaces them.
        /// </summary>
        public static readonly DependencyProperty CreateTimeProperty =
            DependencyProperty.Register("CreateTime", typeof(string), typeof(OrderRefundInfoView), new PropertyMetadata(@"创建时间"));
        public string CreateTime
        {
            get { return (string)GetValue(CreateTimeProperty); }
            set { SetValue(CreateTimeProperty, value); }
        }

        public static readonly DependencyProperty PayMethodProperty =
            DependencyProperty.Register("PayMethod", typeof(string), typeof(OrderRefundInfoView), new PropertyMetadata(@"付款方式"));
        public string PayMethod
        {
            get { return (string)GetValue(PayMethodProperty); }
            set { SetValue(PayMethodProperty, value); }
        }

        /// <summary>
        /// Lists the main layout, header and navigation regions, then this view in MainContent.
        /// </summary>
        public static object[] GetViews()
        {
            return new object[]
            {
             new RegionView<MainLayout>("LayoutRegion", "MainLayout"),
             new RegionView<HeadBar>("HeaderRegion", "Header"),
             new RegionView<NavigationBar>("NavigationRegion", "Navigation"),
              CurrentView(),
            };
        }

        public static object CurrentView()
        {
            return new RegionView<OrderRefundInfoView>("MainContent", "OrderRefundInfoView");
        }

        private void Back_Click(object sender, RoutedEventArgs e)
        {
            Api.NavService.NavigateToPage<OrderView>();
        }
        private void PayDetail_Click(object sender, RoutedEventArgs e)
        {
            // NavigateToPage returns the new view instance, which then receives the whole order.
            PayDetailView view = Api.NavService.NavigateToPage<PayDetailView>();
            view.Set(OrderInfo);
        }
        private void Oranginal_Click(object sender, RoutedEventArgs e)
        {
            // OriginalOrderId is nullable, so the click does nothing when the refund has no original order.
            if (!OrderInfo.OriginalOrderId.HasValue) return;
            var view =  Api.NavService.NavigateToPage<OrderDetailView>();
            view.SetContent(OrderInfo.OriginalOrderId.Value);
        }

        private void RefundQuery_Click(object sender, RoutedEventArgs e)
        {
            // When the order is still in the NoPay state (refund not yet paid back) a notice is shown; any other state means
            // progress changed, so the view reloads.
            var result = Api.OrderService.RefundQuery(null, OrderInfo.Id);
            if (result != null && result.Successed == true)
            {
                if (result.Data.State == EOrderState.NoPay)
                {
                    MessageCenter.ShowCautionMessage("退款处理中");
                }
                else
                {
                    SetContent(this.OrderInfo.Id);
                }
            }
            else
            {
                // result may be null, so its Message is read with ?. and the caution may get a
                // null text.
                MessageCenter.ShowCautionMessage(result?.Message);
            }
        }
    }
}
