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
        }

        private void Goods_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<GoodsView>();
        }

        private void Storage_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<StorageView>();
        }
    }
}
