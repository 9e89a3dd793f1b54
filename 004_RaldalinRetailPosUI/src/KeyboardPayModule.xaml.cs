/*
 * Provides an on-screen payment keypad. The character and backspace buttons type through
 * KeyBoardHelper, while the hang, free, cash and finish buttons are re-raised as plain events so
 * the hosting screen decides what each action does. Mouse-down on a character button raises
 * PreviewClick, which WPF delivers before that button's Click, so a host can act before the key is
 * sent.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using Raldalin.RetailPos.Style;
  
namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// KeyboardPayModule.xaml 的交互逻辑
    /// </summary>
    public partial class KeyboardPayModule : UserControl, IComponentConnector
    {
        /// <summary>
        /// Registered under the name IsToRecharge, matching its CLR wrapper so XAML bindings
        /// resolve; defaults to false.
        /// </summary>
        public static DependencyProperty IsToRechargeProperty = DependencyProperty.Register("IsToRecharge", typeof(bool), typeof(KeyboardPayModule), new PropertyMetadata(false));

        public KeyboardPayModule()
        {
            InitializeComponent();
            
        }
        public bool IsToRecharge
        {
            get { return (bool)GetValue(IsToRechargeProperty); }
            set { SetValue(IsToRechargeProperty, value); }
        }

        public event EventHandler HangClick;

        private void Hang_Click(object sender, RoutedEventArgs e)
        {
            // Each event is raised with this control as sender and EventArgs.Empty; with no
            // subscriber the null-conditional call does nothing.
            HangClick?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler FreeClick;

        private void Free_Click(object sender, RoutedEventArgs e)
        {
            FreeClick?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler CashClick;

        private void Cash_Click(object sender, RoutedEventArgs e)
        {
            CashClick?.Invoke(this, EventArgs.Empty);
        }

        private void Char_Click(object sender, RoutedEventArgs e)
        {
            // The sender must be a ButtonEx; its Txt is the text handed to SentKey.
            var btn = sender as ButtonEx;
            KeyBoardHelper.SentKey(btn.Txt);
        }

        private void Back_Click(object sender, RoutedEventArgs e)
        {
            KeyBoardHelper.SendBackKey();
        }

        public event EventHandler PreviewClick;

        private void Char_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            PreviewClick?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler FinishClick;

        private void Finish_Click(object sender, RoutedEventArgs e)
        {
            FinishClick?.Invoke(this, EventArgs.Empty);
        }
    }
}
