/*
 * The main-page navigation bar. Each click handler switches the main content to one page through
 * NavService. The constructor also hooks the shift hotkeys, one to the sign-in page and one to the
 * handover page.
 */
using Raldalin.RetailPos.Interface;
using System.Windows;
using System.Windows.Controls;
using static Raldalin.RetailPos.Interface.Api;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 导航菜单：主页面的入口
    /// </summary>
    public partial class NavigationBar : UserControl
    {
        public NavigationBar()
        {
            InitializeComponent();
            // 班次热键：F8 签到，F11 交班（同门店页的备用金与交班按钮）. The bar is made once, after log-in.
            KeyEventCenter.SignInSelected += (s, e) => NavService.NavigateToPage<ParaSignInView>();
            // Unlike the page views, these hotkey handlers have no IsAlive check, so they run
            // whichever page is on screen.
            KeyEventCenter.NextShiftSelected += (s, e) =>
            {
                // Handover first asks for the shift's flow preview; a null or failed response is
                // taken to mean no shift is signed in, so a sign-in prompt is shown instead of the
                // handover page.
                var response = Api.AnalyzeService.GetShiftsFlowingPreview();
                // NavigateToPage returns the page it shows, so the preview data is handed to that
                // page's Set right after navigating.
                if (response != null && response.Successed)
                    NavService.NavigateToPage<ParaShiftsView>().Set(response.Data);
                else
                    MessageCenter.ShowCautionMessage("请先签到！");
            };
        }

        private void Cart_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<ShoppingCartView>();
        }

        private void ShopReport_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<AnalyzeShopDailyView>();
        }

        private void ShiftReport_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<AnalyzeCashierView>();
        }

        private void Goods_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<GoodsView>();
        }

        private void Storage_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<StorageView>();
        }

        private void Member_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<MemberView>();
        }

        private void Shop_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<ShopView>();
        }

        private void Order_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<OrderView>();
        }
    }
}
