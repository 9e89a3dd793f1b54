/*
 * Code-behind for a numeric on-screen keyboard that forwards character buttons' Txt and a back key
 * to KeyBoardHelper. It has no clear key. PreviewClick is raised on PreviewMouseDown, ahead of
 * Click, so a host hears of a press before the key goes out.
 */
using Raldalin.RetailPos.Interface;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// KeyboardNumModule.xaml 的交互逻辑
    /// </summary>
    public partial class KeyboardNumModule : UserControl
    {
        public KeyboardNumModule()
        {
            this.InitializeComponent();
        }
        private void Back_Click(object sender, RoutedEventArgs e)
        {
            KeyBoardHelper.SendBackKey();
        }
        private void Char_Click(object sender, RoutedEventArgs e)
        {
            // Expects a Style.ButtonEx sender; any other sender makes button null, and Txt then
            // throws.
            var button = sender as Style.ButtonEx;
            KeyBoardHelper.SentKey(button.Txt);
        }
        public event EventHandler PreviewClick;
        private void Char_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            this.PreviewClick?.Invoke(this, EventArgs.Empty);
        }
    }
}
