using System.Windows.Controls;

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
    }
}
