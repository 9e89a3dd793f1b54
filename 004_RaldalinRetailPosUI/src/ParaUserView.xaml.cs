/*
 * A read-only page for the logged-in user. It binds the current login info on each load, and
 * leaving by Cancel or Esc goes back to the shop page.
 */
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 用户信息：当前登录的用户
    /// </summary>
    public partial class ParaUserView : UserControl
    {
        public ParaUserView()
        {
            InitializeComponent();
            Loaded += (s, e) =>
            {
                // Same object that ParaShopInfoView binds; this page's XAML shows the user's
                // fields of it.
                DataContext = Api.LoginService.CurrentLoginUserInfo;
                IsAlive = true;
            };
            Unloaded += (s, e) => IsAlive = false;
            // Static event that outlives the view; IsAlive limits Esc to the time it is shown.
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive) return;
                Cancel_Click(null, null);
            };
        }

        private bool IsAlive { get; set; }

        /// <summary>
        /// The four regions to fill: the main layout, the header, the navigation bar, and this view
        /// in the main content region.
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
            return new RegionView<ParaUserView>("MainContent", "ParaUserView");
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<ShopView>();
        }
    }
}
