/*
 * On-screen keyboard control: each key's click passes the button's text, a backspace or a clear
 * request to KeyBoardHelper rather than editing any text box itself, and the close button hides
 * the control, then raises CloseClick.
 */
using Raldalin.RetailPos.Interface;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// KeyBoardLoginModule.xaml 的交互逻辑
    /// </summary>
    public partial class KeyBoardLoginModule : UserControl
    {
        public KeyBoardLoginModule()
        {
            InitializeComponent();
        }
        System.Drawing.Point pointTemp = new System.Drawing.Point(0, 0);
        public event EventHandler CloseClick;
        private void Close_Click(object sender, RoutedEventArgs e)
        {
            this.Visibility = Visibility.Collapsed;
            // Sender and args are passed as null, so handlers must not read them.
            CloseClick?.Invoke(null, null);
        }

        private void Char_Click(object sender, RoutedEventArgs e)
        {
            // Only wire this to ButtonEx keys; any other sender makes btn null and the next line
            // throws.
            Style.ButtonEx btn = (sender as Style.ButtonEx);

            KeyBoardHelper.SentKey(btn.Txt);
        }

        private void Backspace_Click(object sender, RoutedEventArgs e)
        {
            KeyBoardHelper.SendBackKey();
        }

        private void Clear_Click(object sender, RoutedEventArgs e)
        {
            KeyBoardHelper.SendClearKey();
        }
    }
}
