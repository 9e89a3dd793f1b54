/*
 * A pop-up in the pay region that reports a failed payment. Set stores the order type and the
 * message to show. Back or Esc returns to the recharge pay page for recharge orders and to the
 * sale pay page otherwise. Unloading resets both values to their defaults.
 */
using System.Windows;
using System.Windows.Controls;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 支付失败：why the payment failed; back goes to the pay page of the order (the sale's or the recharge's).
    /// </summary>
    public partial class PayFailView : UserControl
    {
        public static DependencyProperty MessageProperty = DependencyProperty.Register("Message", typeof(string), typeof(PayFailView), new PropertyMetadata(""));

        /// <summary>
        /// Defaults to Sale, so a view never given Set goes back to the sale pay page.
        /// </summary>
        private EPaymentOrderType orderType = EPaymentOrderType.Sale;

        public PayFailView()
        {
            InitializeComponent();
            Loaded += (s, e) =>
            {
                BtnBack.Focus();
                IsAlive = true;
            };
            // Resetting here means each showing relies on a fresh Set call, so an earlier message
            // and order type do not carry over to a later showing of this instance.
            Unloaded += (s, e) =>
            {
                IsAlive = false;
                Message = "";
                orderType = EPaymentOrderType.Sale;
            };
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive) return;
                Back_Click(null, null);
            };
        }

        private bool IsAlive { get; set; }

        public string Message
        {
            get { return (string)GetValue(MessageProperty); }
            set { SetValue(MessageProperty, value); }
        }

        public void Set(EPaymentOrderType orderType, string message)
        {
            this.orderType = orderType;
            Message = message;
        }

        private void Back_Click(object sender, RoutedEventArgs e)
        {
            // Every type except Recharge, Sale included, goes to PayView.
            if (orderType == EPaymentOrderType.Recharge) NavService.NavigateToPage<PayRechargeView>();
            else NavService.NavigateToPage<PayView>();
        }

        public static object[] GetViews()
        {
            return new object[] { new RegionView<PayLayout>("PayRegion", "PayLayout"), CurrentView() };
        }

        public static object CurrentView()
        {
            return new RegionView<PayFailView>("PayContent", "PayFailView");
        }
    }
}
