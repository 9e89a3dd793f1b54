/*
 * Code-behind for a header control with no logic; the constructor only loads its XAML layout.
 */
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// OrderChangeNewEditInfoHead.xaml 的交互逻辑
    /// </summary>
    public partial class OrderChangeNewEditInfoHead : UserControl
    {
        public OrderChangeNewEditInfoHead()
        {
            InitializeComponent();
        }
    }
}
