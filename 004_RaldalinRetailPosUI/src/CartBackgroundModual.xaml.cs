/*
 * Loads the layout from the matching XAML and adds no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// CartBackgroundModual.xaml 的交互逻辑
    /// </summary>
    public partial class CartBackgroundModual : UserControl
    {
        public CartBackgroundModual()
        {
            InitializeComponent();
        }
    }
}
