/*
 * Code-behind for a window that only loads its markup-defined content through InitializeComponent.
 */
using Raldalin.RetailPos.Common;
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// SecondWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SecondWindow : Window
    {
        public SecondWindow()
        {
            InitializeComponent();
        }
    }
}
