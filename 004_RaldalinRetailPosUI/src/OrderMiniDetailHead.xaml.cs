/*
 * A user control whose only logic is loading its XAML-defined layout.
 */
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// OrderMiniDetailHead.xaml 的交互逻辑
    /// </summary>
    public partial class OrderMiniDetailHead : UserControl
    {
        public OrderMiniDetailHead()
        {
            InitializeComponent();
        }
    }
}
