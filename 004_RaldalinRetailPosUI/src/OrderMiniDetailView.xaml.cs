/*
 * Shows the detail of one sale order and runs the actions that can be taken on it. SetContent
 * fetches the order by id, stores it in OrderInfo and rebuilds the item list, the delivery or
 * pickup panels, the progress track, the current payment, the amount and the address from it. The
 * cancel, pickup, deliver and edit-address handlers each send one request through Api.OrderService
 * and, on success, call SetContent again with the same id, so OrderInfo must already be loaded
 * before any of them runs. Print fetches the order again and hands it to the printer service.
 * Back, or the Esc key while the control is loaded, navigates to OrderMiniView.
 */
using System;
using System.Linq;
using System.Windows;
using Raldalin.RetailPos.Interface;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Style;
using System.Windows.Controls;
using System.Windows.Media;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// OrderMiniDetailView.xaml 的交互逻辑
    /// </summary>
    public partial class OrderMiniDetailView : UserControl
    {
        /// <summary>
        /// Progress-track colours: gray marks a step the order has not reached yet, and red marks a
        /// step it has reached.
        /// </summary>
        private Brush gray = Brushes.Gray;
        private Brush red = Brushes.Red;
        public OrderMiniDetailView()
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

            // The Esc handler stays subscribed after the control unloads, so the IsAlive check is
            // what limits Esc to acting as Back only while this view is in the visual tree.
            KeyEventCenter.EscPressed += ((s, e) =>
            {
                if (!IsAlive) return;
                Back_Click(null,null);
            });
        }

        /// <summary>
        /// True between Loaded and Unloaded; it is read only by the Esc handler.
        /// </summary>
        private bool IsAlive { get; set; }
        public void SetContent(long orderId)
        {
            var result = Api.OrderService.GetSaleOrderDetail(orderId);
            // When no order data comes back, nothing is reset, and the view keeps whatever order
            // it showed before.
            if (result.Data == null) return;
            // OrderInfo is assigned first because SetStateProgress and every later line read the
            // order through it.
            OrderInfo = result.Data;
            // The status control receives the whole order first; the next line then sets its State
            // from the server value.
            CtrOrderStatus.SetContent(OrderInfo);
            CtrOrderStatus.State = OrderInfo.State;
            // Clearing before adding keeps the rows from doubling when SetContent is called again
            // after an action succeeds.
            OrderStack.Children.Clear();
            foreach (var item in OrderInfo.Details)
            {
                OrderMiniDetailTabItem ctr = new OrderMiniDetailTabItem(item);
                OrderStack.Children.Add(ctr);
            }
            // The four panels are paired by delivery method: Delivery shows the address and
            // mail-progress grids, and SelfMention shows the pickup info and pickup-progress
            // grids. Any other method collapses all four.
            StackCustomerAddress.Visibility = OrderInfo.DeliveryMethod == EOrderDeliveryType.Delivery ? Visibility.Visible : Visibility.Collapsed;
            StackSelfInfo.Visibility = OrderInfo.DeliveryMethod == EOrderDeliveryType.SelfMention ? Visibility.Visible : Visibility.Collapsed;
            GridDeliverStatus.Visibility = OrderInfo.DeliveryMethod == EOrderDeliveryType.Delivery ? Visibility.Visible : Visibility.Collapsed;
            GridSelfMentionStatus.Visibility = OrderInfo.DeliveryMethod == EOrderDeliveryType.SelfMention ? Visibility.Visible : Visibility.Collapsed;
            SetStateProgress();
            // The last payment entry is treated as the current payment. If the order has no
            // payments, PayInfo is cleared.
            if (OrderInfo.PaymentDetails.Count > 0)
            {
                PayInfo = OrderInfo.PaymentDetails.LastOrDefault();
            }
            else
            {
                PayInfo = null;
            }
            // The delivery record is read for both methods, because the pickup time window is also
            // stored on it.
            var delivery = OrderInfo.Delivery;
            TimeBegin = delivery.SelfMentionStartTime;
            TimeEnd = delivery.SelfMentionEndTime;
            // A payment amount of zero falls back to the product total. For example, PaymentAmount
            // 0 with ProductTotalAmount 58.50 gives 58.50, while PaymentAmount 45 gives 45.
            TotalAmount= OrderInfo.PaymentAmount == 0 ? OrderInfo.ProductTotalAmount : OrderInfo.PaymentAmount;
            GridDelivery.Visibility = OrderInfo.DeliveryMethod == EOrderDeliveryType.Delivery ? Visibility.Visible : Visibility.Collapsed;
            // Receiver, mobile and address are joined with commas, so parts R, M and A give
            // "R,M,A". A null part becomes an empty string in C# concatenation, so a missing
            // mobile gives "R,,A".
            Address = delivery.Receiveer+","+delivery.ReceiveMobile+","+delivery.Address;
        }

        /// <summary>
        /// The code stored on the status control is the one Pick_Click later sends as the pickup
        /// code.
        /// </summary>
        public void SetCode(string code)
        {
            CtrOrderStatus.SetCode(code);
        }
        /// <summary>
        /// Builds the region layout for this page: the main layout, header and navigation bar, with
        /// this view placed last through CurrentView.
        /// </summary>
        public static object[] GetViews()
        {
            return new object[] {
                new RegionView<MainLayout>("LayoutRegion","MainLayout"),
                new RegionView<HeadBar>("HeaderRegion","Header"),
                new RegionView<NavigationBar>("NavigationRegion","Navigation"),
                CurrentView()
            };
        }
        /// <summary>
        /// Places this view in the "MainContent" region under the name "OrderMiniDetailView".
        /// </summary>
        public static object CurrentView()
        {
            return new RegionView<OrderMiniDetailView>("MainContent", "OrderMiniDetailView");
        }

        public OrderStatus MiniOrderStatus
        {
            get { return (OrderStatus)GetValue(MiniOrderStatusProperty); }
            set { SetValue(MiniOrderStatusProperty, value); }
        }

        /// <summary>
        /// Starts as CreatedWaitPay until something assigns it.
        /// </summary>
        public static DependencyProperty MiniOrderStatusProperty =
            DependencyProperty.Register("MiniOrderStatus", typeof(OrderStatus), typeof(OrderMiniDetailView), new PropertyMetadata(OrderStatus.CreatedWaitPay));

        public SaleOrderInfoModel OrderInfo
        {
            get { return (SaleOrderInfoModel)GetValue(OrderInfoProperty); }
            set { SetValue(OrderInfoProperty, value); }
        }

        /// <summary>
        /// Registered as a dependency property, so each assignment raises WPF property-change
        /// notification for anything bound to it; the other properties below work the same way.
        /// </summary>
        public static DependencyProperty OrderInfoProperty =
            DependencyProperty.Register("OrderInfo", typeof(SaleOrderInfoModel), typeof(OrderMiniDetailView), new PropertyMetadata(null));

        public SaleOrderPaymentDetailsModel PayInfo
        {
            get { return (SaleOrderPaymentDetailsModel)GetValue(PayInfoProperty); }
            set { SetValue(PayInfoProperty, value); }
        }

        public static DependencyProperty PayInfoProperty =
            DependencyProperty.Register("PayInfo", typeof(SaleOrderPaymentDetailsModel), typeof(OrderMiniDetailView), new PropertyMetadata(null));

        public decimal TotalAmount
        {
            get { return (decimal)GetValue(TotalAmountProperty); }
            set { SetValue(TotalAmountProperty, value); }
        }

        /// <summary>
        /// The default must be the decimal literal 0m, because WPF rejects a default whose type
        /// differs from the registered type, and an int 0 would fail at registration.
        /// </summary>
        public static DependencyProperty TotalAmountProperty =
            DependencyProperty.Register("TotalAmount", typeof(decimal), typeof(OrderMiniDetailView), new PropertyMetadata(0m));
        public DateTime? TimeBegin
        {
            get { return (DateTime?)GetValue(TimeBeginProperty); }
            set { SetValue(TimeBeginProperty, value); }
        }

        public static DependencyProperty TimeBeginProperty =
            DependencyProperty.Register("TimeBegin", typeof(DateTime?), typeof(OrderMiniDetailView), new PropertyMetadata(null));

        public DateTime? TimeEnd
        {
            get { return (DateTime?)GetValue(TimeEndProperty); }
            set { SetValue(TimeEndProperty, value); }
        }

        public static DependencyProperty TimeEndProperty =
            DependencyProperty.Register("TimeEnd", typeof(DateTime?), typeof(OrderMiniDetailView), new PropertyMetadata(null));

        public string Address
        {
            get { return (string)GetValue(AddressProperty); }
            set { SetValue(AddressProperty, value); }
        }

        public static DependencyProperty AddressProperty =
            DependencyProperty.Register("Address", typeof(string), typeof(OrderMiniDetailView), new PropertyMetadata(""));

        /// <summary>
        /// Also called by the Esc handler with null arguments, which it never reads.
        /// </summary>
        private void Back_Click(object sender, RoutedEventArgs e)
        {
            Api.NavService.NavigateToPage<OrderMiniView>();
        }

        private void Print_Click(object sender, RoutedEventArgs e)
        {
            // Any exception in the fetch or the print, including a null OrderInfo, ends in the
            // print-failure message.
            try
            {
                // The order is fetched again rather than taken from OrderInfo, so the reprint flag
                // is set on a fresh copy and the displayed order is left unchanged.
                var result = Api.OrderService.GetSaleOrderDetail(OrderInfo.Id);
                if (result!=null && result.Successed)
                {
                    result.Data.IsRePrintOrder = true;
                    IModelPropertyCollection propertyCollection = new OrderPropertyCollection();
                    Api.PrinterSettingsService.Print(propertyCollection, result.Data, "OrderTemplate.xml");  //打印
                }
                else
                {
                    MessageCenter.ShowCautionMessage("获取订单失败");
                    return;
                }
            }
            catch (Exception)
            {
                MessageCenter.ShowCautionMessage("打印失败");
            }
        }
        /// <summary>
        /// This maps the server order state to the display status. Several states share one status:
        /// refunded, completed, self-mentioned and any unlisted or null state show as CustomerReceive,
        /// and cancelled shows as CreatedWaitPay like a new order. SaleDeliver maps to MailWaitCustomerConfirm, not to a
        /// completed status.
        /// </summary>
        public OrderStatus StateToOrderStatus(EOrderState? value)
        {
            // A null state matches no case and falls to the default.
            switch (value)
            {
                case EOrderState.OrderRefunded:
                    return OrderStatus.CustomerReceive;
                case EOrderState.SaleDeliver:
                    return OrderStatus.MailWaitCustomerConfirm;
                case EOrderState.Complete:
                    return OrderStatus.CustomerReceive;
                case EOrderState.NoPay:
                    return OrderStatus.CreatedWaitPay;
                case EOrderState.NotYetShipped:
                    return OrderStatus.PayWaitSelf;
                case EOrderState.SelfMentioned:
                    return OrderStatus.CustomerReceive;
                case EOrderState.Cancel:
                    return OrderStatus.CreatedWaitPay;
                case EOrderState.Shipped:
                    return OrderStatus.PayWaitMail;
                default:
                    return OrderStatus.CustomerReceive;
            }
        }

        private void CloseTransaction_Click(object sender, EventArgs e)
        {
            var req = new MiniAppOrderCancelRequestModel();
            req.Id = OrderInfo.Id;
            var result = Api.OrderService.MiniAppOrderCancel(req);
            if (result!=null && result.Successed)
            {
                MessageCenter.ShowCautionMessage("取消成功");
                // This state holds only if the reload below returns no data; otherwise SetContent
                // overwrites it with the server's state.
                CtrOrderStatus.State = EOrderState.OrderRefunded;
                SetContent(OrderInfo.Id);
            }
            else
            {
                MessageCenter.ShowCautionMessage("取消失败");
            }
        }

        private void Pick_Click(object sender, EventArgs e)
        {
            var req = new ConfirmSelfMentionRequestModel();
            req.OrderId = OrderInfo.Id;
            // The pickup code is whatever was last passed to SetCode.
            req.SelfMentionCode = this.CtrOrderStatus.Code;
            var result = Api.OrderService.ConfirmSelfMention(req);
            if (result!=null && result.Successed)
            {
                MessageCenter.ShowCautionMessage("提货成功");
                SetContent(OrderInfo.Id);
            }
            else
            {
                MessageCenter.ShowCautionMessage("提货失败");
            }
        }

        private void Deliver_Click(object sender, EventArgs e)
        {
            // The delivery info page collects the deliverer and phone number. The callback runs
            // later, when that page returns them, and it reloads this order only when the delivery
            // request succeeds.
            var view = Api.NavService.NavigateToPage<DelieveryInfoView>();
            view.ResetContent();
            view.CallBack = (Deliever,Tel) => {
                var req = new DeliveryOrderRequestModel
                {
                    OrderId = OrderInfo.Id,
                    deliveryer = Deliever,
                    deliveryMobile = Tel
                };
                var result = Api.OrderService.DeliveryOrder(req);
                if (result!=null && result.Successed)
                {
                    MessageCenter.ShowCautionMessage("配送成功");
                    SetContent(OrderInfo.Id);
                }
            };
        }

        private void EditAddress_Click(object sender, EventArgs e)
        {
            var view = Api.NavService.NavigateToPage<CustomerAddressInfoView>();
            // The address page is prefilled from the current order.
            view.SetContent(OrderInfo);
            view.CallBack = reqModel =>
            {
                // The order id is filled in here, so the update always targets the order shown,
                // whatever the address page put in the request.
                reqModel.OrderId = OrderInfo.Id;
                var result = Api.OrderService.UpdateDeliveryAddress(reqModel);
                if (result!=null && result.Successed)
                {
                    SetContent(OrderInfo.Id);
                    MessageCenter.ShowCautionMessage("修改成功");
                }
                else
                {
                    MessageCenter.ShowCautionMessage("修改失败");
                }
            };
        }

        private void Delay_Click(object sender, EventArgs e)
        {
        }

        private void DelayBuyer_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Colours and reveals the progress steps for OrderInfo.State, which must not be null when
        /// this runs. Steps are cumulative: each reached step turns red and its stack becomes
        /// visible. For example, a Delivery order in Shipped has pay and deliver red and visible,
        /// and complete gray and collapsed.
        /// </summary>
        public void SetStateProgress()
        {
            // Only Delivery uses the three-step mail track. Every other method, not just
            // SelfMention, falls to the two-step pickup track.
            if (OrderInfo.DeliveryMethod == EOrderDeliveryType.Delivery)
            {
                switch (OrderInfo.State)
                {
                    case EOrderState.NoPay:
                        TbMailPay.Foreground = gray;
                        TbMailDeliver.Foreground = gray;
                        TbMailComplete.Foreground = gray;
                        StackMailPay.Visibility = Visibility.Collapsed;
                        StackMailDeliver.Visibility = Visibility.Collapsed;
                        StackMailComplete.Visibility = Visibility.Collapsed;
                        break;
                    case EOrderState.NotYetShipped:
                        TbMailPay.Foreground = red;
                        TbMailDeliver.Foreground = gray;
                        TbMailComplete.Foreground = gray;
                        StackMailPay.Visibility = Visibility.Visible;
                        StackMailDeliver.Visibility = Visibility.Collapsed;
                        StackMailComplete.Visibility = Visibility.Collapsed;
                        break;
                    case EOrderState.Shipped:
                        TbMailPay.Foreground = red;
                        TbMailDeliver.Foreground = red;
                        TbMailComplete.Foreground = gray;
                        StackMailPay.Visibility = Visibility.Visible;
                        StackMailDeliver.Visibility = Visibility.Visible;
                        StackMailComplete.Visibility = Visibility.Collapsed;
                        break;
                    case EOrderState.Complete:
                    // On the mail track, SaleDeliver counts as complete, even though
                    // StateToOrderStatus maps it to MailWaitCustomerConfirm.
                    case EOrderState.SaleDeliver:
                        TbMailPay.Foreground = red;
                        TbMailDeliver.Foreground = red;
                        TbMailComplete.Foreground = red;
                        StackMailPay.Visibility = Visibility.Visible;
                        StackMailDeliver.Visibility = Visibility.Visible;
                        StackMailComplete.Visibility = Visibility.Visible;
                        break;
                    // Cancel, OrderRefunded, SelfMentioned and any other state on a delivery order
                    // grey out every step and collapse every stack.
                    default:
                        TbMailPay.Foreground = gray;
                        TbMailDeliver.Foreground = gray;
                        TbMailComplete.Foreground = gray;
                        StackMailPay.Visibility = Visibility.Collapsed;
                        StackMailDeliver.Visibility = Visibility.Collapsed;
                        StackMailComplete.Visibility = Visibility.Collapsed;
                        break;
                }
            }
            else
            {
                switch (OrderInfo.State)
                {
                    case EOrderState.NoPay:
                        TbSelfPay.Foreground = gray;
                        TbSelfComplete.Foreground = gray;
                        StackSelfPay.Visibility = Visibility.Collapsed;
                        StackSelfComplete.Visibility = Visibility.Collapsed;
                        break;
                    case EOrderState.NotYetShipped:
                        TbSelfPay.Foreground = red;
                        TbSelfComplete.Foreground = gray;
                        StackSelfPay.Visibility = Visibility.Visible;
                        StackSelfComplete.Visibility = Visibility.Collapsed;
                        break;
                    // On the pickup grid, Complete, SelfMentioned and SaleDeliver mark pickup as
                    // complete. Any other state greys out every step after create.
                    case EOrderState.Complete:
                    case EOrderState.SelfMentioned:
                    case EOrderState.SaleDeliver:
                        TbSelfPay.Foreground = red;
                        TbSelfComplete.Foreground = red;
                        StackSelfPay.Visibility = Visibility.Visible;
                        StackSelfComplete.Visibility = Visibility.Visible;
                        break;
                    default:
                        TbSelfPay.Foreground = gray;
                        TbSelfComplete.Foreground = gray;
                        StackSelfPay.Visibility = Visibility.Collapsed;
                        StackSelfComplete.Visibility = Visibility.Collapsed;
                        break;
                }
            }
        }
    }
}
