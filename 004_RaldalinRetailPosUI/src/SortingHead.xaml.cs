/*
 * Code-behind for the SortingHead user control; constructing it just loads the layout declared in
 * XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// SortingHead.xaml 的交互逻辑
    /// </summary>
    public partial class SortingHead : UserControl
    {
        public SortingHead()
        {
            InitializeComponent();
        }
    }
}
