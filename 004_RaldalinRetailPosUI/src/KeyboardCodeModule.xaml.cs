/*
 * Code-behind for an on-screen keyboard control that turns button clicks into key input through
 * KeyBoardHelper. Character buttons send their Txt text, and the back and clear buttons send those
 * keys. PreviewClick is raised from a PreviewMouseDown handler, which fires before the same
 * button's Click, so a host can react before any key is sent.
 */
using Raldalin.RetailPos.Interface;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// KeyboardCodeModule.xaml 的交互逻辑
    /// </summary>
    public partial class KeyboardCodeModule : UserControl
    {
        public KeyboardCodeModule()
        {
            this.InitializeComponent();
        }

        private void Char_Click(object sender, RoutedEventArgs e)
        {
            // Wire this handler only to Style.ButtonEx buttons: the as-cast gives null for any
            // other sender, and reading Txt would then throw.
            var button = sender as Style.ButtonEx;
            KeyBoardHelper.SentKey(button.Txt);
        }
        private void Back_Click(object sender, RoutedEventArgs e)
        {
            KeyBoardHelper.SendBackKey();
        }

        private void Clear_Click(object sender, RoutedEventArgs e)
        {
            KeyBoardHelper.SendClearKey();
        }

        public event EventHandler PreviewClick;
        private void Char_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            this.PreviewClick?.Invoke(this, EventArgs.Empty);
        }
    }
}
