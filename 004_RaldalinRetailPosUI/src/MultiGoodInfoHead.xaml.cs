/*
 * Re-raises the click of a button in its XAML as the SelectClick event, passing the control itself
 * as the sender.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    public partial class GoodMultiInfoHead : UserControl
    {
        public GoodMultiInfoHead()
        {
            InitializeComponent();
        }

        public event EventHandler SelectClick;

        private void Select_Click(object sender, RoutedEventArgs e)
        {
            SelectClick?.Invoke(this, EventArgs.Empty);
        }
    }
}
