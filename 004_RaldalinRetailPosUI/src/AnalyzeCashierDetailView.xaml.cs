/*
 * Shows the detail of one cashier shift. A caller passes a shift summary to Set, which builds the
 * period text, reloads the full record by its Id and rebuilds the payment and refund rows from the
 * reloaded groups. Loaded and Unloaded switch IsAlive, so the shared Esc handler only navigates
 * back while this view is on screen. GetViews and CurrentView give the region layout used when
 * navigating here, and Print sends the current Info to the shift report template.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using Raldalin.RetailPos.Style;
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// AnalyzeCashierDetailView.xaml 的交互逻辑
    /// </summary>
    public partial class AnalyzeCashierDetailView : UserControl
    {

        /// <summary>
        /// Set writes Info first and GetData then replaces it with the server's copy, so bindings
        /// on Info update twice per Set.
        /// </summary>
        public static DependencyProperty InfoProperty =
            DependencyProperty.Register("Info", typeof(ShiftsFlowingDto),
                typeof(AnalyzeCashierDetailView),
                new PropertyMetadata(null ));

        /// <summary>
        /// The default text is shown until Set writes the real period.
        /// </summary>
        public static DependencyProperty ShiftPeriodProperty =
         DependencyProperty.Register("ShiftPeriod", typeof(string),
             typeof(AnalyzeCashierDetailView),
             new PropertyMetadata("班次时间"));
        public AnalyzeCashierDetailView()
        {
            InitializeComponent();
            Loaded += (s, e) =>
            {
                IsAlive = true;
                MyScrollViewer.ScrollToTop();
            };
            Unloaded += (s, e) =>
            {
                IsAlive = false;
            };
            // The handler stays subscribed after the view unloads, so the IsAlive check is what
            // keeps a hidden instance from navigating.
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive) return;
                Back_Click(null, null);
            };
        }

        /// <summary>
        /// info must be non-null with a usable Id, because the period text and GetData both read
        /// it.
        /// </summary>
        public void Set(ShiftsFlowingDto info)
        {
            this.Info = info;
            // Uses the times passed in, not the reloaded ones, because this runs before GetData;
            // CreateTime and PassTime are joined with "~".
            this.ShiftPeriod = $"{Info.CreateTime}~{Info.PassTime}";
            GetData();
        }
        private bool IsAlive { get; set; }

      
        private void Back_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<AnalyzeCashierView>(true);
        }
        private void GetData()
        {
            // When the call returns null or fails, nothing changes: the old rows and Info stay and
            // no message is shown.
            var rs = Api.AnalyzeService.GetShiftsFlowingById(Info.Id);
            if (rs != null && rs.Successed)
            {
                this.Info = rs.Data;
                
                MyScrollViewer.ScrollToTop();
                // Clearing first keeps rows from piling up when Set is called again on the same
                // instance.
                StackPayment.Children.Clear();
                StackRefund.Children.Clear();
                // A null or empty group leaves its stack empty.
                if (Info.PaymentGroup!=null&& Info.PaymentGroup.Count>0)
                {
                    foreach (var item in Info.PaymentGroup)
                    {
                        PayWayReceiptItem payWayReceiptItem = new PayWayReceiptItem
                        {
                            PayWayName = item.PayWayName,
                            TotalAmount = item.TotalAmount.ToString("F2"),
                            TotalCount = item.TotalCount.ToString()
                        };
                        StackPayment.Children.Add(payWayReceiptItem);
                    }
                }
                if (Info.RefundGroup != null && Info.RefundGroup.Count > 0)
                {
                    foreach (var item in Info.RefundGroup)
                    {
                     
                        PayWayReceiptItem payWayReceiptItem = new PayWayReceiptItem
                        {
                            PayWayName = item.PayWayName,
                            TotalAmount = item.TotalAmount.ToString("F2"),
                            TotalCount = item.TotalCount.ToString()
                        };
                        StackRefund.Children.Add(payWayReceiptItem);

                     
                    }
                }
                
            }
        }

        private void Print_Click(object sender, RoutedEventArgs e)
        {
            IModelPropertyCollection modelCollection = new ShiftsPropertyCollection();
            // Prints whatever Info holds now, which is the reloaded shift after a successful
            // GetData.
            Api.PrinterSettingsService.Print(modelCollection, Info, "ShiftsReportTemplate.xml");
        }

        public ShiftsFlowingDto Info
        {
            get { return (ShiftsFlowingDto)GetValue(InfoProperty); }
            set { SetValue(InfoProperty, value); }
        }
        public string ShiftPeriod
        {
            get { return (string)GetValue(ShiftPeriodProperty); }
            set { SetValue(ShiftPeriodProperty, value); }
        }
        /// <summary>
        /// Layout, header and navigation regions plus this view as the main content.
        /// </summary>
        public static object[] GetViews()
        {
            return new object[] {
                new RegionView<MainLayout>("LayoutRegion", "MainLayout"),
                new RegionView<HeadBar>("HeaderRegion", "Header"),
                new RegionView<NavigationBar>("NavigationRegion", "Navigation"),
                CurrentView()};
        }
        public static object CurrentView()
        {
            return new RegionView<AnalyzeCashierDetailView>("MainContent", "AnalyzeCashierDetailView");
        }
    }
}
