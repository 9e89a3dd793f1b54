/*
 * Re-raises the close click from its XAML as the CloseClick event, passing the control itself as
 * the sender.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    public partial class YlCardPayModule : UserControl
    {
        public event EventHandler CloseClick;

        public YlCardPayModule()
        {
            InitializeComponent();
        }

        private void Close_Click(object sender, EventArgs e)
        {
            CloseClick?.Invoke(this, EventArgs.Empty);
        }
    }
}
