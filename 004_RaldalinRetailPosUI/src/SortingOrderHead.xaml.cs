/*
 * Code-behind for a header user control that only runs the component initialization generated from
 * its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI {
    /// <summary>
    /// SortingOrderHead.xaml 的交互逻辑
    /// </summary>
    public partial class SortingOrderHead : UserControl {

        public SortingOrderHead() {
            InitializeComponent();
        }
    }
}
