/*
 * Code-behind for a WPF user control; its constructor only loads the control's markup through
 * InitializeComponent.
 */
using System.Windows.Controls;
namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// OrderChangeNewDetailHead.xaml 的交互逻辑
    /// </summary>
    public partial class OrderChangeNewDetailHead : UserControl
    {
        public OrderChangeNewDetailHead()
        {
            InitializeComponent();
        }
    }
}
