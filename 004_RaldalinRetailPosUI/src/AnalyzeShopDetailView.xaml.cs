/*
 * Shows one day's store sales summary. Set takes a start date, keeps EndDate one day later and
 * calls GetData. GetData asks for retail sale report detail for the logged-in user's store from
 * BeginDate, stores the result in Info and turns each pay way's daily totals into payment and
 * refund rows. A failed call shows a caution message. Esc, Back and Print follow the same pattern
 * as the other analysis pages: Esc and Back return to the daily list only while this view is
 * loaded.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using Raldalin.RetailPos.Style;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// AnalyzeShopDetailView.xaml 的交互逻辑
    /// </summary>
    public partial class AnalyzeShopDetailView : UserControl
    {
        public static DependencyProperty DiscountAmountProperty =
            DependencyProperty.Register("DiscountAmount", typeof(decimal), typeof(AnalyzeShopDetailView), new PropertyMetadata(decimal.Zero));
        public static DependencyProperty DiscountQtyProperty =
            DependencyProperty.Register("DiscountQty", typeof(int), typeof(AnalyzeShopDetailView), new PropertyMetadata(0));

         
        /// <summary>
        /// Replaced on each successful load, and used as the model when printing.
        /// </summary>
        public static DependencyProperty InfoProperty =
            DependencyProperty.Register("Info", typeof(StoreOrderCollectDto),
                typeof(AnalyzeShopDetailView), 
                new PropertyMetadata(null));

  
        public AnalyzeShopDetailView()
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
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive) return;
                Back_Click(null, null);
            };
        }
        /// <summary>
        /// If beginDate is midnight of a day, EndDate is midnight of the next day.
        /// </summary>
        public void Set(DateTime beginDate)
        {
            this.BeginDate = beginDate;
            // EndDate stays on the view; the request built in GetData carries only StartTime.
            this.EndDate = beginDate.AddDays(1);
            GetData();
        }
        private bool IsAlive { get; set; }
        public DateTime BeginDate { get; set; }
        public DateTime EndDate { get; set; }


        public decimal DiscountAmount
        {
            get { return (decimal)GetValue(DiscountAmountProperty); }
            set { SetValue(DiscountAmountProperty, value); }
        }
        public int DiscountQty
        {
            get { return (int)GetValue(DiscountQtyProperty); }
            set { SetValue(DiscountQtyProperty, value); }
        }
        public StoreOrderCollectDto Info
        {
            get { return (StoreOrderCollectDto)GetValue(InfoProperty); }
            set { SetValue(InfoProperty, value); }
        }
        /// <summary>
        /// 获取数据
        /// </summary>
        public void GetData()
        {

            // Reads CurrentLoginUserInfo.Store.Id directly, so a missing login or store throws
            // NullReferenceException here.
            GetSaleOrderReportRequestModel request = new GetSaleOrderReportRequestModel
            {
                Page = 1,
                StoreId = Api.LoginService.CurrentLoginUserInfo.Store.Id,
                SaleType = EOrderSaleType.Retail,
                StartTime = this.BeginDate
            };
            var rs = Api.AnalyzeService.GetSaleOrderReportDetail(request);
            if (rs != null && rs.Successed)
            {
                Info = rs.Data;
                // The stacks are cleared only when PaymentDay is non-null; a null list keeps the
                // rows from the previous load.
                if (Info.PaymentDay != null)
                {
                    StackPayment.Children.Clear();
                    StackRefund.Children.Clear();
                    // One pay way can add a row to both stacks: RealityNum 3 with RefundNum 1 adds
                    // one payment row and one refund row, while zero counts add nothing.
                    foreach (var item in Info.PaymentDay)
                    {
                        if (item.RealityNum > 0)
                        {
                            PayWayReceiptItem paymentItem = new PayWayReceiptItem
                            {
                                PayWayName = item.PayWayName,
                                TotalAmount = item.RealityAmount.ToString("F2"),
                                TotalCount = item.RealityNum.ToString()
                            };
                            StackPayment.Children.Add(paymentItem);
                        }
                        if (item.RefundNum > 0)
                        {
                            PayWayReceiptItem refundItem = new PayWayReceiptItem
                            {
                                PayWayName = item.PayWayName,
                                TotalAmount = item.RefundAmount.ToString("F2"),
                                TotalCount = item.RefundNum.ToString()
                            };
                            StackRefund.Children.Add(refundItem);
                        }
                    }

                }


            }
            else
            {
                // rs?.Message passes null when the call returns nothing at all.
                MessageCenter.ShowCautionMessage(rs?.Message);
            }
        }

        private void Print_Click(object sender, RoutedEventArgs e)
        {
            IModelPropertyCollection modelCollection = new CashierPropertyCollection();
            // Uses CashierPropertyCollection with the daily report template and the current Info.
            Api.PrinterSettingsService.Print(modelCollection, Info, "DateReportTemplate.xml");
        }

        private void Back_Click(object sender, RoutedEventArgs e)
        {
            // Returns to the daily list page.
            NavService.NavigateToPage<AnalyzeShopDailyView>(true);
        }
        public static object[] GetViews()
        {
            return new object[] {
                new RegionView<MainLayout>("LayoutRegion", "MainLayout"),
                new RegionView<HeadBar>("HeaderRegion", "Header"),
                new RegionView<NavigationBar>("NavigationRegion", "Navigation"),
                CurrentView()};
        }
        /// <summary>
        /// Registers this view under the "MainContent" region.
        /// </summary>
        public static object CurrentView()
        {
            return new RegionView<AnalyzeShopDetailView>("MainContent", "AnalyzeShopDetailView");
        }
    }
}
