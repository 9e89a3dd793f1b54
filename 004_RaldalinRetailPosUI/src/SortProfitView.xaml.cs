/*
 * Searches stocktaking profit-and-loss lines. Find_Click builds a
 * StockTakingProfitlossRequestModel from the keyword, sheet number and auditor plus the logged-in
 * user's store, calls Api.SortService, and rebuilds the panel with one SortProfitTabItem per
 * returned line. Unlike SortAuditView, every Loaded resets all filters and reruns the search, so
 * returning to this page never keeps earlier input. Esc and the back button go to SortView, and
 * IsAlive confines the static Esc handler to the loaded instance.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Common.Request;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// SortProfitView.xaml 的交互逻辑
    /// </summary>
    public partial class SortProfitView : UserControl
    {
        #region attach 属性
        /// <summary>
        /// The text filters default to empty strings, so a fresh instance searches without text
        /// filters.
        /// </summary>
        public String SortId
        {
            get { return (String)GetValue(SortIdProperty); }
            set { SetValue(SortIdProperty, value); }
        }
        public static DependencyProperty SortIdProperty =
            DependencyProperty.Register("SortId", typeof(String), typeof(SortProfitView), new PropertyMetadata(""));
        public String Keyword
        {
            get { return (String)GetValue(KeywordProperty); }
            set { SetValue(KeywordProperty, value); }
        }
        public static DependencyProperty KeywordProperty =
            DependencyProperty.Register("Keyword", typeof(String), typeof(SortProfitView), new PropertyMetadata(""));
        public String Auditor
        {
            get { return (String)GetValue(AuditorProperty); }
            set { SetValue(AuditorProperty, value); }
        }
        public static DependencyProperty AuditorProperty =
            DependencyProperty.Register("Auditor", typeof(String), typeof(SortProfitView), new PropertyMetadata(""));
        public DateTime BeginDate
        {
            get { return (DateTime)GetValue(BeginDateProperty); }
            set { SetValue(BeginDateProperty, value); }
        }
        /// <summary>
        /// The DateTime.Now default is fixed when the static field is initialised. Reset overwrites
        /// it on every load anyway.
        /// </summary>
        public static DependencyProperty BeginDateProperty =
            DependencyProperty.Register("BeginDate", typeof(DateTime), typeof(SortProfitView), new PropertyMetadata(DateTime.Now));
        public DateTime EndDate
        {
            get { return (DateTime)GetValue(EndDateProperty); }
            set { SetValue(EndDateProperty, value); }
        }
        public static DependencyProperty EndDateProperty =
            DependencyProperty.Register("EndDate", typeof(DateTime), typeof(SortProfitView), new PropertyMetadata(DateTime.Now));
        #endregion
        public SortProfitView()
        {
            InitializeComponent();
            Loaded += (s, e) =>
            {
                Reset();
                Find_Click(null, null);
                IsAlive = true;
            };
            Unloaded += (s, e) =>
            {
                IsAlive = false;
            };
            // The handler is never removed from the static event; IsAlive keeps unloaded instances
            // from navigating.
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive) return;
                Back_Click(null, null);
            };
        }
        private bool IsAlive { get; set; }
        public static object[] GetViews()
        {
            return new object[] {
                new RegionView<MainLayout>("LayoutRegion",  "MainLayout"),
                new RegionView<HeadBar>("HeaderRegion", "Header"),
                new RegionView<NavigationBar>("NavigationRegion", "Navigation"),
                CurrentView()
            };
        }
        public static object CurrentView()
        {
            // The name of the type reported for the calling method, e.g. "SortProfitView" from
            // GetViews, becomes the region view name.
            var caller = new System.Diagnostics.StackTrace().GetFrame(1).GetMethod();
            return new RegionView<SortProfitView>("MainContent",
                caller.ReflectedType.Name);
        }
        #region CMD
        private void Submit_Click(object sender, RoutedEventArgs e)
        {
        }
        private void Back_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<SortView>();
        }
        private void Find_Click(object sender, RoutedEventArgs e)
        {
            // Only a page size of 20 is set, with no page number. The text filters are passed as
            // they are, so an empty box sends "" rather than null, unlike the sheet number in
            // SortAuditView.
            var req = new StockTakingProfitlossRequestModel()
            {
                productName = Keyword,
                inventoryNo = SortId,
                auditUid = Auditor,
                PageSize =20,
                storeId = Api.LoginService.CurrentLoginUserInfo.Store.Id.ToString()
            };
            // The concatenation is empty only when all three filters are null or empty. For
            // example, "", "" and "" give "" and the date range is sent, while any single typed
            // value drops the date range entirely.
            var tmp = Keyword + SortId + Auditor;
            if (string.IsNullOrEmpty(tmp))
            {
                req.createTimes = BeginDate.ToString("yyyy-MM-dd");
                // The upper bound sent is the day after EndDate: an EndDate on the 10th sends the
                // 11th. SortAuditView sends EndDate unchanged.
                req.CreateTimes = EndDate.AddDays(+1).ToString("yyyy-MM-dd");
            }

            var rsp = Api.SortService.ResponseStockTakingProfitlossModel(req);
            // Rows are replaced, not appended. An empty ListProfitloss leaves the panel blank.
            StackSort.Children.Clear();
            foreach (var item in rsp.DataInfo.ListProfitloss)
            {
                var tab = new SortProfitTabItem()
                {
                    SortId = item.no,
                    SortTime = item.createTime,
                    GoodCode = item.barCode,
                    GoodName = item.productName,
                    Batch = item.batchNo,
                    Spec = item.productSkuName,
                    Unit = item.unit,
                    ManuDate = Formater.GetDateSection(item.productionDate),
                    StoreQty = item.stockNum,
                    RealQty = item.inventoryNum,
                    ProfitQty = item.profitLossNumber,
                    ProfitAmount = item.profitLossAmount,
                    VerifyOp = item.auditUserName
                };
                StackSort.Children.Add(tab);
            }
        }
        #endregion
        /// <summary>
        /// Public here, unlike in SortAuditView. It clears the result rows as well as the filters
        /// and sets the range to the month ending now.
        /// </summary>
        public void Reset()
        {
            Keyword = "";
            SortId = "";
            Auditor = "";
            BeginDate = DateTime.Now.AddMonths(-1);
            EndDate = DateTime.Now;
            StackSort.Children.Clear();
        }

        private void TbCode_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
        }
    }
}
