/*
 * Shows the read-only detail of one stocktaking sheet for audit. When the control loads, it asks
 * Api.SortService for the sheet named by CurrentStocktakingInfo, fills the header properties and
 * builds one SortAuditContentTabItem row per detail line. GetViews and CurrentView describe the
 * regions the navigation service places this control into. Esc and the back button return to
 * SortAuditView, while the verify button moves on to SortAuditQtyView. IsAlive, set by Loaded and
 * cleared by Unloaded, limits the static Esc subscription to the instance on screen.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using Raldalin.RetailPos.Common;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// SortAuditContentView.xaml 的交互逻辑
    /// </summary>
    public partial class SortAuditContentView : UserControl
    {
        #region attach 属性
        /// <summary>
        /// Each string property below defaults to its own name (Warehouse shows "Warehouse"). Bound
        /// text shows these placeholders until GetData overwrites them.
        /// </summary>
        public String Warehouse
        {
            get { return (String)GetValue(WarehouseProperty); }
            set { SetValue(WarehouseProperty, value); }
        }
        public static DependencyProperty WarehouseProperty =
            DependencyProperty.Register("Warehouse", typeof(String), typeof(SortAuditContentView), new PropertyMetadata("Warehouse"));
        public String SortId
        {
            get { return (String)GetValue(SortIdProperty); }
            set { SetValue(SortIdProperty, value); }
        }
        public static DependencyProperty SortIdProperty =
            DependencyProperty.Register("SortId", typeof(String), typeof(SortAuditContentView), new PropertyMetadata("SortId"));
        public String SortTime
        {
            get { return (String)GetValue(SortTimeProperty); }
            set { SetValue(SortTimeProperty, value); }
        }
        public static DependencyProperty SortTimeProperty =
            DependencyProperty.Register("SortTime", typeof(String), typeof(SortAuditContentView), new PropertyMetadata("SortTime"));
        public String Op
        {
            get { return (String)GetValue(OpProperty); }
            set { SetValue(OpProperty, value); }
        }
        public static DependencyProperty OpProperty =
            DependencyProperty.Register("Op", typeof(String), typeof(SortAuditContentView), new PropertyMetadata("Op"));
        public String VerifyOp
        {
            get { return (String)GetValue(VerifyOpProperty); }
            set { SetValue(VerifyOpProperty, value); }
        }
        public static DependencyProperty VerifyOpProperty =
            DependencyProperty.Register("VerifyOp", typeof(String), typeof(SortAuditContentView), new PropertyMetadata("VerifyOp"));
        public Boolean CanAudit
        {
            get { return (Boolean)GetValue(CanAuditProperty); }
            set { SetValue(CanAuditProperty, value); }
        }
        /// <summary>
        /// Defaults to true, so controls bound to it stay enabled until GetData reads the sheet's
        /// state.
        /// </summary>
        public static DependencyProperty CanAuditProperty =
            DependencyProperty.Register("CanAudit", typeof(Boolean), typeof(SortAuditContentView), new PropertyMetadata(true));
        #endregion
        public SortAuditContentView()
        {
            InitializeComponent();
            Loaded += (s, e) => 
            {
                GetData();
                IsAlive = true;
            };
            Unloaded += (s, e) =>
            {
                IsAlive = false;
            };
            // KeyEventCenter.EscPressed is static and this handler is never removed, so it stays
            // subscribed after the view unloads. The IsAlive check keeps an unloaded instance from
            // navigating.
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
            // Frame 1 is the method that called CurrentView. The name of the type reported for it
            // becomes the region view's name, so a call from GetViews yields
            // "SortAuditContentView".
            var caller = new System.Diagnostics.StackTrace().GetFrame(1).GetMethod();
            return new RegionView<SortAuditContentView>("MainContent",
                caller.ReflectedType.Name);
        }
        #region CMD
        private void Back_Click(object sender, RoutedEventArgs e)
        {
            // SortAuditView resets its filters and reruns its search on Loaded only when
            // GoHelper.IsRefresh is true, so this flag decides whether going back keeps that
            // page's earlier filters and rows.
            GoHelper.SetRefresh(false);
            NavService.NavigateToPage<SortAuditView>();
        }

        private void Verify_Click(object sender, RoutedEventArgs e)
        {
            // Nothing about the current sheet is passed in this call; only the page type is given.
            NavService.NavigateToPage<SortAuditQtyView>();
        }
        #endregion
        private string Id { get; set; }
        /// <summary>
        /// This loads the sheet chosen in Api.SortService.CurrentStocktakingInfo. That value must be
        /// set before this view loads, or reading its id fails.
        /// </summary>
        private void GetData()
        {
            // CurrentStocktakingInfo is read without a null check, so it must already hold a sheet
            // when Loaded fires.
            var rsp = Api.SortService.ResponseStockTakingListQueryIdModel(Api.SortService.CurrentStocktakingInfo.id);
            var list = rsp.DataInfo.ListDetails;
            // Clearing first makes a reload replace the rows instead of appending to them. An
            // empty ListDetails leaves the panel empty.
            StackSort.Children.Clear();
            foreach (var item in list)
            {
                var tab = new SortAuditContentTabItem()
                {
                    GoodCode = item.barCode,
                    GoodName = item.productName,
                    Unit = item.unit,
                    Batch = item.batchNo,
                    ManuDate = Formater.GetDateSection(item.productionDate),
                    Qty = item.stockNum,
                    ActQty = item.inventoryNum
                };
                StackSort.Children.Add(tab);
            }
            Warehouse = rsp.DataInfo.storeName;
            SortId = rsp.DataInfo.no;
            SortTime = rsp.DataInfo.createTime;
            Op = rsp.DataInfo.createUserName;
            VerifyOp = rsp.DataInfo.auditUserName;
            Id = rsp.DataInfo.id;
            // State comes from the cached CurrentStocktakingInfo, not the fresh response. Only
            // state 1 enables auditing; any other value, including 0, sets CanAudit false.
            CanAudit = Api.SortService.CurrentStocktakingInfo.state == 1 ? true : false;
        }
    }
}
