/*
 * Code-behind for a WPF user control with no behaviour of its own; it only loads its XAML content.
 */
using System.Windows;
using System.Windows.Controls;
namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// AnalyzeCashierHead.xaml 的交互逻辑
    /// </summary>
    public partial class AnalyzeCashierHead : UserControl
    {
        public AnalyzeCashierHead()
        {
            InitializeComponent();
        }
    }
}
