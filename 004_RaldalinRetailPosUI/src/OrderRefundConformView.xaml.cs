/*
 * Shows a refund confirmation step inside the pay region and holds the refund amount in a bindable
 * dependency property. A caller sets the amount through Set and can assign returnAll_CallBack.
 * Confirming navigates to PayNullView and then calls the callback with true. Cancelling, or
 * pressing Esc, only navigates away. Loaded and Unloaded switch IsAlive so that the shared Esc
 * handler acts only while this view is loaded.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Animation;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// OrderRefundConformView.xaml 的交互逻辑
    /// </summary>
    public partial class OrderRefundConformView : UserControl
    {
        public static readonly DependencyProperty RefundAmountProperty =
          DependencyProperty.Register("RefundAmount", typeof(decimal), typeof(OrderRefundConformView), new PropertyMetadata(0m));
        /// <summary>
        /// Called with true only from Enter_Click; when it is null, confirming just navigates.
        /// </summary>
        internal Action<bool> returnAll_CallBack;
        public OrderRefundConformView()
        {
            InitializeComponent();

            Loaded += (s, e) => { IsAlive = true; };
            Unloaded += (s, e) => { IsAlive = false; };
            // EscPressed is a static event shared by every instance, so the IsAlive check keeps an
            // unloaded instance from navigating.
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive) return;
                Cancel_Click(null, null);
            };
        }
        private bool IsAlive { get; set; }
        public void Set(decimal ReturnAmount)
        {
            RefundAmount = ReturnAmount;
        }
        /// <summary>
        /// Returns the PayLayout host for PayRegion, followed by this view for PayContent.
        /// </summary>
        public static object[] GetViews()
        {
            return new object[]
            {
                new RegionView<PayLayout>("PayRegion", "PayLayout"),
                CurrentView(),
            };
        }
        public static object CurrentView()
        {
            return new RegionView<OrderRefundConformView>("PayContent", "OrderRefundConformView");
        }
        public decimal RefundAmount
        {
            get { return (decimal)GetValue(RefundAmountProperty); }
            set { SetValue(RefundAmountProperty, value); }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Api.NavService.NavigateToPage<PayNullView>();
        }

        private void Enter_Click(object sender, RoutedEventArgs e)
        {
            Api.NavService.NavigateToPage<PayNullView>();
            // The callback runs only after the navigation call has returned.
            this.returnAll_CallBack?.Invoke(true);
        }
    }
}
