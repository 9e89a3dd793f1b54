/*
 * Code-behind for the login layout control; its constructor only loads the markup-defined content.
 */
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// LoginLayout.xaml 的交互逻辑
    /// </summary>
    public partial class LoginLayout : UserControl
    {
        public LoginLayout()
        {
            this.InitializeComponent();
        }
    }
}
