/*
 * Code-behind for a layout control that only loads its XAML content when constructed.
 */
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 清场布局
    /// </summary>
    public partial class PayLayout : UserControl
    {
        public PayLayout()
        {
            InitializeComponent();
           
        }
    }
}
