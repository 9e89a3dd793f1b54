/*
 * Lists the store's handed-over shifts one page at a time. GetData asks the analyze service for
 * the page in _page, rebuilds StackResult with one clickable row per shift, and resets the pager
 * from the reply. The pager's GridPaging event stores the requested page and calls GetData again.
 * Every Loaded event reloads the current page.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 交班报表：门店已交班的班次，点一行看该班次的报表
    /// </summary>
    public partial class AnalyzeCashierView : UserControl
    {
        /// <summary>
        /// The page last asked for, starting at 1. It is kept on the view between loads.
        /// </summary>
        private int _page = 1;

        public AnalyzeCashierView()
        {
            InitializeComponent();
            Loaded += (s, e) => GetData();
            pageInfo.GridPaging += (s, e) =>
            {
                _page = e.PageIndex;
                GetData();
            };
        }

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
            return new RegionView<AnalyzeCashierView>("MainContent", "AnalyzeCashierView");
        }

        private void GetData()
        {
            // Rows are cleared before the request, so a failed request leaves the list empty and
            // the pager as it was.
            StackResult.Children.Clear();
            var rs = Api.AnalyzeService.GetShiftsFlowingPage(new GetShiftsFlowingPagerRequestModel
            {
                Page = _page,
                StoreId = Api.LoginService.CurrentLoginUserInfo.Store.Id,
                State = EShiftsFlowingState.HandPass
            });
            if (rs == null || !rs.Successed)
            {
                MessageCenter.ShowCautionMessage(rs?.Message);
                return;
            }
            foreach (var shift in rs.Data.Data)
            {
                var row = new AnalyzeCashierInfoItem
                {
                    Title = $"{shift.CreateName} {shift.ShiftsName} {shift.CreateTime:yyyy-MM-dd HH:mm}",
                    Money = shift.SaleAmount,
                    Qty = shift.SaleCount.ToString()
                };
                // foreach gives each pass its own shift variable, so each row's handler opens that
                // row's shift.
                row.MouseLeftButtonUp += (s, e) => NavService.NavigateToPage<AnalyzeCashierDetailView>().Set(shift);
                StackResult.Children.Add(row);
            }
            // The pager takes the reply's own figures, not _page. For example, PageSize 10 and
            // TotalCount 25 give 3 pages.
            pageInfo.ResetPage(rs.Data.PageSize, rs.Data.Page, rs.Data.TotalCount);
        }
    }
}
