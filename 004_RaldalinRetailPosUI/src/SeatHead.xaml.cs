/*
 * Code-behind for the SeatHead user control, which only loads its XAML layout when constructed.
 */
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// SeatHead.xaml 的交互逻辑
    /// </summary>
    public partial class SeatHead : UserControl
    {
        public SeatHead()
        {
            InitializeComponent();
        }
    }
}
