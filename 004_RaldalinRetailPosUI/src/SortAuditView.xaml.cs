/*
 * Lists stocktaking sheets for audit. Find_Click turns the status radio buttons, an optional sheet
 * number and a date range into a StockTakingQueryRequestModel, calls Api.SortService, and rebuilds
 * the panel with one SortAuditTabItem per returned sheet. On Loaded, the filters are reset and the
 * search rerun only when GoHelper.IsRefresh is set. A return from SortAuditContentView, which
 * calls GoHelper.SetRefresh(false) before navigating here, depends on that flag. Esc and the back
 * button go to SortView.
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
    ///  SortAuditView.xaml 的交互逻辑
    /// </summary>
    public partial class SortAuditView : UserControl
    {
        #region attach 属性
        public String SortId
        {
            get { return (String)GetValue(SortIdProperty); }
            set { SetValue(SortIdProperty, value); }
        }
        public static DependencyProperty SortIdProperty =
            DependencyProperty.Register("SortId", typeof(String), typeof(SortAuditView), new PropertyMetadata("SortId"));
        public DateTime BeginDate
        {
            get { return (DateTime)GetValue(BeginDateProperty); }
            set { SetValue(BeginDateProperty, value); }
        }
        /// <summary>
        /// The DateTime.Now default is captured once, when the static field is initialised, not per
        /// instance. Reset replaces it whenever a refresh happens.
        /// </summary>
        public static DependencyProperty BeginDateProperty =
            DependencyProperty.Register("BeginDate", typeof(DateTime), typeof(SortAuditView), new PropertyMetadata(DateTime.Now));
        public DateTime EndDate
        {
            get { return (DateTime)GetValue(EndDateProperty); }
            set { SetValue(EndDateProperty, value); }
        }
        public static DependencyProperty EndDateProperty =
            DependencyProperty.Register("EndDate", typeof(DateTime), typeof(SortAuditView), new PropertyMetadata(DateTime.Now));
        #endregion
        public SortAuditView()
        {
            InitializeComponent();
            Loaded += (s, e) =>
            {
                if (GoHelper.IsRefresh)
                {
                    Reset();
                    Find_Click(null, null);
                }
                IsAlive = true;
            };
            Unloaded += (s, e) =>
            {
                IsAlive = false;
            };
            // Same static subscription as in SortAuditContentView: IsAlive stops an unloaded
            // instance from acting on Esc.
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
            // The calling method's type name becomes the region view name, e.g. "SortAuditView"
            // when called from GetViews.
            var caller = new System.Diagnostics.StackTrace().GetFrame(1).GetMethod();
            return new RegionView<SortAuditView>("MainContent",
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
            // Later checks win, so if several radio buttons read as checked, the highest number is
            // used. With none checked, state stays 0 and is sent as such.
            int state = 0;
            if (Rtb1.IsChecked == true) state = 1;
            if (Rtb2.IsChecked == true) state = 2;
            if (Rtb3.IsChecked == true) state = 3;
            // Only page 1 with 10 sheets is requested; later pages are never fetched here. An
            // empty SortId is sent as null rather than an empty string.
            var req = new StockTakingQueryRequestModel()
            {
                storeId = Api.LoginService.CurrentLoginUserInfo.Store.Id.ToString(),
                state = state,
                Page =1,
                inventoryNo=string.IsNullOrEmpty(SortId)? null:SortId,
                PageSize = 10
            };
            // The date range is added only when no sheet number is given, so a search by number
            // ignores the dates. Both bounds go as yyyy-MM-dd, with begin in createTimes and end
            // in CreateTimes, and EndDate itself is the upper bound.
            if (string.IsNullOrEmpty(SortId))
            {
                req.createTimes = BeginDate.ToString("yyyy-MM-dd");
                req.CreateTimes = EndDate.ToString("yyyy-MM-dd");
            }
            
            var rsp = Api.SortService.ResponseStockTakingQueryModel(req);
            StackSort.Children.Clear();
            foreach (var item in rsp.DataInfo.ListStockTakingInfo)
            {
                // CanEdit follows Rtb1, so only rows listed under state 1 are editable. The whole
                // returned item is kept in StocktakingInfo on the row.
                var tab = new SortAuditTabItem()
                {
                    SortId = item.no,
                    SortTime = item.createTime,
                    SortPlace = item.storeName,
                    SkuQty = item.number.ToString(),
                    Op = item.createUserName,
                    CanEdit = Rtb1.IsChecked == true,
                    StocktakingInfo = item
                };
                StackSort.Children.Add(tab);
            }
        }
        #endregion

        private void Reset()
        {
            // The range becomes the month ending now. Rtb1 is checked so that the following search
            // lists state 1 sheets, and focus moves to the code box.
            BeginDate = DateTime.Now.AddMonths(-1);
            EndDate = DateTime.Now;
            SortId = "";
            StackSort.Children.Clear();
            Rtb1.IsChecked = true;
            TbCode.Focus();
        }

        private void TbCode_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
        }
    }
}
