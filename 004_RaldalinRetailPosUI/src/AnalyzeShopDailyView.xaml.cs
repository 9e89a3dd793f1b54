/*
 * Lists the store's retail sales report a page at a time, one AnalyzeShopTabItem per day. GetData
 * queries the analyze service for the page in _page, rebuilds StackResult and resets the pager
 * from the reply. The pager's GridPaging event sets _page and queries again, and each Loaded event
 * reloads the same page.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 营业统计：门店每天一行，点详情看当天按支付方式的汇总
    /// </summary>
    public partial class AnalyzeShopDailyView : UserControl
    {
        private int _page = 1;

        public AnalyzeShopDailyView()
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
            return new RegionView<AnalyzeShopDailyView>("MainContent", "AnalyzeShopDailyView");
        }

        private void GetData()
        {
            // Clearing first means a failed or null reply leaves an empty list rather than the
            // previous page.
            StackResult.Children.Clear();
            var rs = Api.AnalyzeService.GetSaleOrderReport(new GetSaleOrderReportRequestModel
            {
                Page = _page,
                StoreId = Api.LoginService.CurrentLoginUserInfo.Store.Id,
                SaleType = EOrderSaleType.Retail
            });
            if (rs == null || !rs.Successed)
            {
                MessageCenter.ShowCautionMessage(rs?.Message);
                return;
            }
            foreach (var day in rs.Data.Data)
                StackResult.Children.Add(new AnalyzeShopTabItem(day));
            // ResetPage clamps the reply's page into range, so a page number past the last page
            // shows the last one.
            pageInfo.ResetPage(rs.Data.PageSize, rs.Data.Page, rs.Data.TotalCount);
        }
    }
}
