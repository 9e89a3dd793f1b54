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
            JoinShiftHotkeys();
        }

        /// <summary>
        /// F8 and F11 open the shift pages (NavigationBar.Shift.cs, built with the store pages; until then
        /// this call does nothing). The bar is made once, after log-in.
        /// </summary>
        partial void JoinShiftHotkeys();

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
            OpenMemberView();
        }

        /// <summary>
        /// Opens MemberView (NavigationBar.Member.cs, built with the member pages; until then this call does nothing).
        /// </summary>
        partial void OpenMemberView();
    }
}
