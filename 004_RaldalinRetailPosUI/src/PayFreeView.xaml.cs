/*
 * Asks the cashier to confirm settling the whole order without payment, shown in the pay layout's
 * content region. The page that opens it sets payFree_CallBack: confirming passes true and leaves
 * what follows to that callback, while cancelling, by button or Esc, passes false and then returns
 * to PayView. IsAlive is true between Loaded and Unloaded, so the Esc handler, which is never
 * removed, does nothing for a view that is not on screen.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 免单/挂账确认
    /// payFree_CallBack gets true when the cashier confirms the whole order is settled without payment (free or on
    /// account, as the pay page chose), false when cancelled.
    /// </summary>
    public partial class PayFreeView : UserControl
    {
        public Action<bool> payFree_CallBack;

        public PayFreeView()
        {
            InitializeComponent();
            Loaded += (s, e) =>
            {
                BtnEnter.Focus();
                IsAlive = true;
            };
            Unloaded += (s, e) => IsAlive = false;
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive) return;
                Cancel_Click(null, null);
            };
        }

        private bool IsAlive { get; set; }

        private void Enter_Click(object sender, RoutedEventArgs e)
        {
            // No navigation happens here; with no callback set, confirming does nothing.
            payFree_CallBack?.Invoke(true);
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            payFree_CallBack?.Invoke(false);
            NavService.NavigateToPage<PayView>();
        }

        public static object[] GetViews()
        {
            return new object[] { new RegionView<PayLayout>("PayRegion", "PayLayout"), CurrentView() };
        }

        public static object CurrentView()
        {
            return new RegionView<PayFreeView>("PayContent", "PayFreeView");
        }
    }
}
