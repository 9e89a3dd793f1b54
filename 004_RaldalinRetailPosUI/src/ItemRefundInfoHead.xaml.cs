/*
 * Code-behind for a user control whose constructor only loads its XAML layout and adds no
 * behavior.
 */
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// OrderRefundInfoHead.xaml 的交互逻辑
    /// </summary>
    public partial class OrderRefundInfoHead : UserControl
    {
        public OrderRefundInfoHead()
        {
            InitializeComponent();
        }
    }
}
