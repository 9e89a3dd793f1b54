/*
 * Hosts the voucher selection panel and turns its close, up, down, enter and cancel buttons into
 * plain events, leaving list navigation and the choice of voucher to the subscriber.
 */
using Raldalin.RetailPos.Style;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// VoucherSelectModule.xaml 的交互逻辑
    /// </summary>
    public partial class VoucherSelectModule : UserControl, IComponentConnector
    {
        public event EventHandler CloseClick;
        public event EventHandler UpClick;
        public event EventHandler DownClick;
        public event EventHandler EnterClick;
        public event EventHandler CancelClick;

        public VoucherSelectModule()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Takes EventArgs instead of RoutedEventArgs, so it can be wired to either a routed or a
        /// plain EventHandler event.
        /// </summary>
        private void Close_Click(object sender, EventArgs e)
        {
            CloseClick?.Invoke(this, EventArgs.Empty);
        }

        private void Up_Click(object sender, RoutedEventArgs e)
        {
            // The sender is always this control, not the pressed button, and EventArgs.Empty
            // carries no data.
            UpClick?.Invoke(this, EventArgs.Empty);
        }

        private void Down_Click(object sender, RoutedEventArgs e)
        {
            DownClick?.Invoke(this, EventArgs.Empty);
        }

        private void Enter_Click(object sender, RoutedEventArgs e)
        {
            EnterClick?.Invoke(this, EventArgs.Empty);
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            CancelClick?.Invoke(this, EventArgs.Empty);
        }
    }
}
