/*
 * Code-behind for a header control with no logic; the constructor only loads its XAML layout.
 */
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// OrderChangeOldInfoHead.xaml 的交互逻辑
    /// </summary>
    public partial class OrderChangeOldInfoHead : UserControl
    {
        public OrderChangeOldInfoHead()
        {
            InitializeComponent();
        }
    }
}
