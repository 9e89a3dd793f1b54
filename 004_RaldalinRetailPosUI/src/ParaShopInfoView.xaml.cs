/*
 * A read-only page for the logged-in store. It binds the current login info as DataContext on each
 * load, and Cancel or Esc returns to the shop page.
 */
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 门店信息：登录的门店
    /// </summary>
    public partial class ParaShopInfoView : UserControl
    {
        public ParaShopInfoView()
        {
            InitializeComponent();
            Loaded += (s, e) =>
            {
                // Read again on every load, so a change of login shows the next time the page
                // opens.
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
            return new RegionView<ParaShopInfoView>("MainContent", "ParaShopInfoView");
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<ShopView>();
        }
    }
}
