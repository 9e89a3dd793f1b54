/*
 * WPF user control code-behind that only loads its XAML-declared content.
 */
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// ResultLayout.xaml 的交互逻辑
    /// </summary>
    public partial class ResultLayout : UserControl
    {
        public ResultLayout()
        {
            // Named XAML elements stay null until this call.
            InitializeComponent();
        }
    }
}
