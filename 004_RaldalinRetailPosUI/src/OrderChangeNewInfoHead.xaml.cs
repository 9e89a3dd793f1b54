/*
 * Code-behind for a header control with no logic; the constructor just loads its XAML layout.
 */
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// OrderChangeNewInfoHead.xaml 的交互逻辑
    /// </summary>
    public partial class OrderChangeNewInfoHead : UserControl
    {
        public OrderChangeNewInfoHead()
        {
            InitializeComponent();
        }
    }
}
