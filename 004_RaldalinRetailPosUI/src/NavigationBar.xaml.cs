using System.Windows;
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
