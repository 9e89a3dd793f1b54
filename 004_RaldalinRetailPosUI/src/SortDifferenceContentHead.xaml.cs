/*
 * Code-behind for a header control that only loads its XAML-defined content and holds no state or
 * logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// SortDifferenceContentHead.xaml 的交互逻辑
    /// </summary>
    public partial class SortDifferenceContentHead : UserControl
    {
        public SortDifferenceContentHead()
        {
            InitializeComponent();
        }
    }
}
