/*
 * A shift handover screen. Set stores the shift record, and GetData rebuilds the payment and
 * refund summaries from it while the user enters the amount left over. Enter validates and parses
 * that amount, then submits it with the record's Id through the shift service. On success it
 * returns to ShopView and raises a shift update. IsAlive is set on load and cleared on unload, and
 * it gates the Esc handler so only a displayed view reacts. Print sends the same record to a
 * preview report template.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// ParaShiftsView.xaml 的交互逻辑
    /// </summary>
    public partial class ParaShiftsView 
    {
        public ParaShiftsView()
        {
            InitializeComponent();
            // Focusing and selecting the end amount lets the first typed digits replace the
            // existing value.
            Loaded += (s, e) => { 
                TbEndAmount.Focus();
                TbEndAmount.SelectAll();
                IsAlive = true;
                MyScrollViewer.ScrollToTop();
            };
            Unloaded += (s, e) => {
                IsAlive = false;
            };
            // This handler stays attached after unload, so IsAlive decides whether this instance
            // cancels on Esc.
            KeyEventCenter.EscPressed += (s, e) => {
                if (!IsAlive) return;
                this.Cancel_Click(null,null);
            };
        }
        /// <summary>
        /// Info must be set before GetData runs, because GetData reads Info's groups without
        /// checking Info itself for null.
        /// </summary>
        public void Set(ShiftsFlowingDto info)
        {
            this.Info = info;
            GetData();
        }

        private bool IsAlive { get; set; }

        #region Properties
        public static DependencyProperty InfoProperty =DependencyProperty.Register("Info", typeof(ShiftsFlowingDto), typeof(ParaShiftsView), new PropertyMetadata(null));
        /// <summary>
        /// EndAmount starts at "0". Each total property defaults to a string equal to its own name
        /// until it is assigned.
        /// </summary>
        public static DependencyProperty EndAmountProperty =DependencyProperty.Register("EndAmount", typeof(string), typeof(ParaShiftsView), new PropertyMetadata("0"));
        public static DependencyProperty TotalRecAmountProperty = DependencyProperty.Register("TotalRecAmount", typeof(string), typeof(ParaShiftsView), new PropertyMetadata("TotalRecAmount"));
        public static DependencyProperty TotalRecCountProperty = DependencyProperty.Register("TotalRecCount", typeof(string), typeof(ParaShiftsView), new PropertyMetadata("TotalRecCount"));
        public static DependencyProperty TotalRefundAmountProperty = DependencyProperty.Register("TotalRefundAmount", typeof(string), typeof(ParaShiftsView), new PropertyMetadata("TotalRefundAmount"));
        public static DependencyProperty TotalRefundCountProperty = DependencyProperty.Register("TotalRefundCount", typeof(string), typeof(ParaShiftsView), new PropertyMetadata("TotalRefundCount"));
        #endregion

        #region Property
        public ShiftsFlowingDto Info
        {
            get
            {
                return (ShiftsFlowingDto)GetValue(InfoProperty);
            }
            set { SetValue(InfoProperty, value); }
        }
        public string EndAmount
        {
            get { return (string)GetValue(EndAmountProperty);}
            set{SetValue(EndAmountProperty, value);}
        }
        public string TotalRecAmount
        {
            get { return (string)GetValue(TotalRecAmountProperty); }
            set { SetValue(TotalRecAmountProperty, value); }
        }
        public string TotalRecCount
        {
            get { return (string)GetValue(TotalRecCountProperty); }
            set { SetValue(TotalRecCountProperty, value); }
        }
        public string TotalRefundAmount
        {
            get { return (string)GetValue(TotalRefundAmountProperty); }
            set { SetValue(TotalRefundAmountProperty, value); }
        }
        public string TotalRefundCount
        {
            get { return (string)GetValue(TotalRefundCountProperty); }
            set { SetValue(TotalRefundCountProperty, value); }
        }
        #endregion

        #region Events
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Api.NavService.NavigateToPage<ShopView>(true);
        }
        /// <summary>
        /// Both stacks are cleared before refilling, so repeated calls don't duplicate rows. A null
        /// or empty group leaves its stack empty.
        /// </summary>
        public void GetData()
        {
            MyScrollViewer.ScrollToTop();
            StackPayment.Children.Clear();
            StackRefund.Children.Clear();
            if (Info.PaymentGroup != null && Info.PaymentGroup.Count > 0)
            {
                foreach (var item in Info.PaymentGroup)
                {
                    // Amounts are shown with two decimals, so 12.5 becomes "12.50". Counts use
                    // plain ToString.
                    PayWayReceiptItem pay = new PayWayReceiptItem {
                        PayWayName = item.PayWayName,
                        TotalAmount = item.TotalAmount.ToString("F2"),
                        TotalCount = item.TotalCount.ToString()
                    };
                    StackPayment.Children.Add(pay);
                }
            }
            if (Info.RefundGroup != null && Info.RefundGroup.Count > 0)
            {
                foreach (var item in Info.RefundGroup)
                {
                    PayWayReceiptItem back = new PayWayReceiptItem
                    {
                        PayWayName = item.PayWayName,
                        TotalAmount = item.TotalAmount.ToString("F2"),
                        TotalCount = item.TotalCount.ToString()
                    };
                    StackRefund.Children.Add(back);
                }
            }
        }
   
        private void Enter_Click(object sender, RoutedEventArgs e)
        {
            // The text box is copied into EndAmount first, so the property holds what was
            // submitted even when validation then fails.
            this.EndAmount = TbEndAmount.Text;
            if (string.IsNullOrEmpty(EndAmount))
            {
                MessageCenter.ShowCautionMessage("请填写下放余额！");
                return;
            }
            ShiftsFlowingPassRequestModel request = new ShiftsFlowingPassRequestModel();
            // Text such as "." that input filtering may let through is rejected here, and the
            // decimal point is read independently of the current culture.
            double endAmount;
            if (!Double.TryParse(EndAmount, NumberStyles.Float, CultureInfo.InvariantCulture, out endAmount))
            {
                MessageCenter.ShowCautionMessage("请填写下放余额！");
                return;
            }
            // With the text "150.5", the request carries endAmount 150.5 and the Id of the record
            // passed to Set.
            request.endAmount = endAmount;
            request.id = Info.Id;
            var data = Api.ShiftService.PassShiftsFlowing(request);
            if (data != null && data.Successed)
            {
                var rb = MessageCenter.ShowSucceedMessage(data.Message);
                // On success, navigation back to ShopView happens before UpdateShift is raised
                // with an empty argument.
                Api.NavService.NavigateToPage<ShopView>(true);
                ErpEventCenter.UpdateShift("");
            }
            else
            {
                // data can be null on this branch, in which case a generic message is shown.
                var rb = MessageCenter.ShowCautionMessage(data != null ? data.Message : "交班失败！");
            }
        }
        #endregion

        private void TbEndAmount_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Setting Handled to true discards the typed text. Input is therefore blocked whenever
            // IsMatchDecimal returns true for the new text against the current contents.
            e.Handled = RegexHelper.IsMatchDecimal(e.Text, TbEndAmount.Text);
        }

        private void Print_Click(object sender, RoutedEventArgs e)
        {
            // The property collection and Info go together to the printer service, along with the
            // preview template file name.
            IModelPropertyCollection properties = new ShiftsPropertyCollection();
            Api.PrinterSettingsService.Print(properties, Info, "ShiftsPreviewReportTemplate.xml");
        }

        /// <summary>
        /// Lists the regions this page fills: main layout, header, navigation bar, and the
        /// MainContent view from CurrentView.
        /// </summary>
        public static object[] GetViews()
        {
            return new object[] {
                new RegionView<MainLayout>(  "LayoutRegion", "MainLayout" ),
                new RegionView<HeadBar>(  "HeaderRegion", "Header"),
                new RegionView<NavigationBar>(  "NavigationRegion", "Navigation" ),
                CurrentView()
            };
        }
        public static object CurrentView()
        {

            // Unlike the keyboard view, the view name here is fixed rather than taken from the
            // calling method.
            return new RegionView<ParaShiftsView>("MainContent", "ParaShiftsView");
        }
    }

   
}
