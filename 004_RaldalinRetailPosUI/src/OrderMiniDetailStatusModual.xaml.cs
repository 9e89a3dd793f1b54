/*
 * A WPF user control that shows one sale order's status and delivery details and turns its button
 * clicks into plain events. SetContent stores the order and copies its delivery fields into
 * dependency properties. Assigning State then picks which status panel is visible, reading the
 * stored order's return type and delivery method. Because of this, SetContent must run before
 * State is assigned, or the State setter throws on a null OrderInfo. Each click handler raises its
 * matching event with this control as sender and null event args.
 */
using System;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.UI;
namespace Raldalin.RetailPos.UI
{
    public partial class OrderMiniDetailStatusModual : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
    {
        #region Property
        /// <summary>
        /// OrderInfo 依赖项属性
        /// </summary>
        public static System.Windows.DependencyProperty OrderInfoProperty = System.Windows.DependencyProperty.Register("OrderInfo", typeof(SaleOrderInfoModel), typeof(OrderMiniDetailStatusModual), new System.Windows.PropertyMetadata(null));
        /// <summary>
        /// The stored order, which SetStateDisplay reads every time State is assigned.
        /// </summary>
        public SaleOrderInfoModel OrderInfo
        {
            get { return (SaleOrderInfoModel)this.GetValue(OrderInfoProperty); }
            set { this.SetValue(OrderInfoProperty, value); }
        }
        /// <summary>
        /// 订单号 依赖项属性
        /// </summary>
        public static System.Windows.DependencyProperty CodeProperty = System.Windows.DependencyProperty.Register("Code", typeof(string), typeof(OrderMiniDetailStatusModual), new System.Windows.PropertyMetadata(""));
        public string Code
        {
            get { return (string)this.GetValue(CodeProperty); }
            set { this.SetValue(CodeProperty, value); }
        }

        /// <summary> 订单快递员 依赖项属性
        /// </summary>
        public static System.Windows.DependencyProperty DeliveryerProperty = System.Windows.DependencyProperty.Register("Deliveryer", typeof(string), typeof(OrderMiniDetailStatusModual), new System.Windows.PropertyMetadata(""));
        public string Deliveryer
        {
            get { return (string)this.GetValue(DeliveryerProperty); }
            set { this.SetValue(DeliveryerProperty, value); }
        }

        /// <summary>
        /// 订单快递员电话 依赖项属性
        /// </summary>
        public static System.Windows.DependencyProperty DeliveryerMobileProperty = System.Windows.DependencyProperty.Register("DeliveryerMobile", typeof(string), typeof(OrderMiniDetailStatusModual), new System.Windows.PropertyMetadata(""));
        public string DeliveryerMobile
        {
            get { return (string)this.GetValue(DeliveryerMobileProperty); }
            set { this.SetValue(DeliveryerMobileProperty, value); }
        }
        /// <summary>
        /// 自提开始时间 依赖项属性
        /// </summary>
        public static System.Windows.DependencyProperty TimeBeginProperty = System.Windows.DependencyProperty.Register("TimeBegin", typeof(DateTime?), typeof(OrderMiniDetailStatusModual), new System.Windows.PropertyMetadata(null));
        public DateTime? TimeBegin
        {
            get { return (DateTime?)this.GetValue(TimeBeginProperty); }
            set { this.SetValue(TimeBeginProperty, value); }
        }
        /// <summary>
        /// 自提结束时间 依赖项属性
        /// </summary>
        public static System.Windows.DependencyProperty TimeEndProperty = System.Windows.DependencyProperty.Register("TimeEnd", typeof(DateTime?), typeof(OrderMiniDetailStatusModual), new System.Windows.PropertyMetadata(null));
        public DateTime? TimeEnd
        {
            get { return (DateTime?)this.GetValue(TimeEndProperty); }
            set { this.SetValue(TimeEndProperty, value); }
        }
        #endregion
        public OrderMiniDetailStatusModual()
        {
            // Loads the XAML, which creates the Stack* panels that SetStateDisplay later shows and
            // hides.
            this.InitializeComponent();
        }
        /// <summary>
        /// 赋值
        /// </summary>
        /// <param name="saleOrder"></param>
        public void SetContent(SaleOrderInfoModel saleOrder)
        {
            // OrderInfo is stored before the delivery fields so that a later State assignment can
            // read it. saleOrder and its Delivery must both be non-null, because Delivery is read
            // on the next line without a check.
            this.OrderInfo = saleOrder;

            var delivery = saleOrder.Delivery;
            // The self-pickup window is nullable and is copied as is, so a null start or end time
            // stays null on the control.
            this.TimeBegin = delivery.SelfMentionStartTime;
            this.TimeEnd = delivery.SelfMentionEndTime;
            this.Deliveryer = delivery.Deliveryer;
            this.DeliveryerMobile = delivery.DeliveryMobile;
        }
        public void SetCode(string code)
        {
            // Same as assigning Code directly. The property default is an empty string.
            Code = code;
        }
        /// <summary>
        /// Subscribers receive this control as sender and null instead of an EventArgs instance, so
        /// handlers must not read e.
        /// </summary>
        public event EventHandler CloseTransactionClick;

        private void CloseTransaction_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // With no subscriber attached, the button click does nothing.
            if (this.CloseTransactionClick != null) { this.CloseTransactionClick(this, null); }
        }

        public event EventHandler PickClick;
        private void Pick_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this.PickClick != null) { this.PickClick(this, null); }
        }

        public event EventHandler DeliverClick;
        private void Deliver_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this.DeliverClick != null) { this.DeliverClick(this, null); }
        }

        public event EventHandler EditAddressClick;
        private void EditAddress_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this.EditAddressClick != null) { this.EditAddressClick(this, null); }
        }

        public event EventHandler DelayClick;
        private void Delay_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this.DelayClick != null) { this.DelayClick(this, null); }
        }

        public event EventHandler DelayBuyerClick;
        private void DelayBuyer_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this.DelayBuyerClick != null) { this.DelayBuyerClick(this, null); }
        }

        /// <summary>
        /// 订单状态 依赖项属性
        /// </summary>
        public static System.Windows.DependencyProperty StateProperty = System.Windows.DependencyProperty.Register("State", typeof(EOrderState?), typeof(OrderMiniDetailStatusModual)
            , new System.Windows.PropertyMetadata(null));
        /// <summary>
        /// Only this CLR setter updates the panels. A binding or a direct SetValue on StateProperty
        /// changes the stored value without calling SetStateDisplay.
        /// </summary>
        public EOrderState? State
        {
            get { return (EOrderState?)this.GetValue(StateProperty); }
            set
            {
                // The panels are updated before the value is stored. They are updated on every
                // assignment, even when the state has not changed.
                SetStateDisplay(value);
                this.SetValue(StateProperty, value);
            }
        }
        /// <summary>
        /// Sets each status panel's visibility from the given state. A full refund takes priority
        /// over the order state.
        /// </summary>
        private void SetStateDisplay(EOrderState? value)
        {
            // AllRefund overrides any state. For example, with State = Complete and ReturnType =
            // AllRefund, only StackRefund is visible, and the early return skips the state checks
            // below.
            if (OrderInfo.ReturnType == EOrderReturnState.AllRefund)
            {//已退货，只显示退款完成的单
                this.StackRefund.Visibility = System.Windows.Visibility.Visible;
                this.StackCreatedWaitPay.Visibility = System.Windows.Visibility.Collapsed;
                this.StackPayWaitSelf.Visibility = System.Windows.Visibility.Collapsed;
                this.StackClosed.Visibility = System.Windows.Visibility.Collapsed;
                this.StackPayWaitMail.Visibility = System.Windows.Visibility.Collapsed;
                this.StackMailWaitConfirm.Visibility = System.Windows.Visibility.Collapsed;
                this.StackCustomerReceive.Visibility = System.Windows.Visibility.Collapsed;
                return;
            }
            else
            {//未退货
                // Collapses the refund panel explicitly, so it does not stay visible from an
                // earlier call made while the order was fully refunded.
                this.StackRefund.Visibility = System.Windows.Visibility.Collapsed;
            }
            // At most one panel ends up visible, because the compared states are distinct and the
            // two NotYetShipped panels need different delivery methods. This matters because all panels
            // share one Grid cell. A null state, or a state not listed here, collapses every
            // panel.
            this.StackCreatedWaitPay.Visibility = value == EOrderState.NoPay ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            // A paid order shows the pick-up panel only for SelfMention and the ship/edit-address
            // panel only for Delivery. Any other delivery method leaves a paid order with no panel.
            this.StackPayWaitSelf.Visibility = OrderInfo.DeliveryMethod == EOrderDeliveryType.SelfMention && value == EOrderState.NotYetShipped ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            // A cancelled order shows the closed panel whatever its delivery method.
            this.StackClosed.Visibility = value == EOrderState.Cancel ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            // For example, with DeliveryMethod = Delivery and State = NotYetShipped, this panel
            // becomes visible and StackPayWaitSelf was collapsed above.
            this.StackPayWaitMail.Visibility = OrderInfo.DeliveryMethod == EOrderDeliveryType.Delivery && value == EOrderState.NotYetShipped ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            // A shipped order shows the waiting-for-confirmation panel regardless of delivery
            // method.
            this.StackMailWaitConfirm.Visibility = value == EOrderState.Shipped ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            // A completed order that is not fully refunded shows the customer-received panel.
            this.StackCustomerReceive.Visibility = value == EOrderState.Complete ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        }
    }
}
