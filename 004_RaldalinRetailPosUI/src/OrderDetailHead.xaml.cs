/*
 * Code-behind for a header control; it only loads its XAML layout at construction.
 */
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// OrderDetailHead.xaml 的交互逻辑
    /// </summary>
    public partial class OrderDetailHead : UserControl
    {
        public OrderDetailHead()
        {
            InitializeComponent();
        }
    }
}
