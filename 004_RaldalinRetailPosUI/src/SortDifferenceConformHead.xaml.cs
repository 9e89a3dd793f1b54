/*
 * Code-behind for a user control that only runs the component initialization generated from its
 * XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI {
    /// <summary>
    /// SortDifferenceConformHead.xaml 的交互逻辑
    /// </summary>
    public partial class SortDifferenceConformHead : UserControl {

        public SortDifferenceConformHead() {
            InitializeComponent();
        }
    }
}
