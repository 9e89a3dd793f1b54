/*
 * Collects a pickup person's name and phone in the pay area and hands them to the opener through
 * CallBack when confirmed. Loaded and Unloaded toggle IsAlive, so the Esc handler, which stays
 * attached to the shared key event, cancels only while this view is shown. Enter, Cancel, Close
 * and Esc all end by navigating to PayNullView.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// DelieveryInfo.xaml 的交互逻辑
    /// </summary>
    public partial class DelieveryInfoView : UserControl
    {
        /// <summary>
        /// Set by the opener before the dialog is confirmed; it receives Deliever first and Tel
        /// second, and when it is null confirming only closes the dialog.
        /// </summary>
        internal System.Action<string, string> CallBack;

        public DelieveryInfoView()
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
                Cancel_Click(null, null);
            };
        }
        private bool IsAlive { get; set; }

        /// <summary>
        /// Pairs with ResetContent: this one fills both fields and sets the taller grid height,
        /// while ResetContent blanks them and sets the shorter one.
        /// </summary>
        public void SetContent(SaleOrderInfoModel saleOrder)
        {
            Deliever = "123";
            Tel = "345";
            MyGrid.Height = 340;
        }
        public void ResetContent()
        {
            Deliever = "";
            Tel = "";
            MyGrid.Height = 260;
        }
        private void Close_Click(object sender, System.EventArgs e)
        {
            NavService.NavigateToPage<PayNullView>(true);
        }

        private void Enter_Click(object sender, RoutedEventArgs e)
        {
            // The values are read from the dependency properties at click time, so whatever the
            // bound inputs hold is passed on; with no CallBack set nothing is reported.
            CallBack?.Invoke(Deliever, Tel);
            NavService.NavigateToPage<PayNullView>(true);
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<PayNullView>(true);
        }

        /// <summary>
        /// 取货人
        /// </summary>
        public string Deliever
        {
            get { return (string)GetValue(DelieverProperty); }
            set { SetValue(DelieverProperty, value); }
        }
        public static DependencyProperty DelieverProperty =
            DependencyProperty.Register("Deliever", typeof(string), typeof(DelieveryInfoView), new PropertyMetadata(""));

        /// <summary>
        /// 取货人电话
        /// </summary>
        public string Tel
        {
            get { return (string)GetValue(TelProperty); }
            set { SetValue(TelProperty, value); }
        }
        public static DependencyProperty TelProperty =
            DependencyProperty.Register("Tel", typeof(string), typeof(DelieveryInfoView), new PropertyMetadata(""));

        /// <summary>
        /// Lists the pay layout entry first, then this view's content region entry from
        /// CurrentView.
        /// </summary>
        public static object[] GetViews()
        {
            return new object[]{
                new RegionView<PayLayout>("PayRegion", "PayLayout"),
                CurrentView()
                };
        }

        public static object CurrentView()
        {
            return new RegionView<DelieveryInfoView>("PayContent", "DelieveryInfoView");
        }
    }
}
