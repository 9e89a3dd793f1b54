/*
 * An on-screen full keyboard panel that passes each key press to KeyBoardHelper, which sends
 * characters, backspace, clear and enter or hides the keyboard on close. The panel places itself
 * by its Margin inside a 1366 by 768 design space. It docks centered near the bottom when loaded
 * and can be dragged by its top strip. PreviewClick lets subscribers hear of a key at mouse-down,
 * before that key's Click runs.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using Raldalin.RetailPos.Style;
using System.Drawing;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// KeyBoardFullModule.xaml 的交互逻辑
    /// </summary>
    public partial class KeyBoardFullModule : UserControl
    {
        private System.Drawing.Point pointTemp = new System.Drawing.Point( 0, 0);
        public KeyBoardFullModule()
        {
            InitializeComponent();
            Loaded += (s, e) =>
            {
                // This centers the panel horizontally and leaves 14 units below it. For example,
                // an ActualWidth of 1000 gives left = (1366 - 1000) / 2 = 183.
                double left = (1366d - this.ActualWidth) / 2;
                double top = 768d - this.ActualHeight - 14;
                Margin = new Thickness(left, top, 0, 0);
            };
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            KeyBoardHelper.SetKeyBoard(false);
        }
        private void Char_Click(object sender, RoutedEventArgs e)
        {
            ButtonEx btn = sender as ButtonEx;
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

        public event EventHandler PreviewClick;
        private void Char_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
           PreviewClick?.Invoke(this, EventArgs.Empty);
        }

        private void Uc_MouseMove(object sender, MouseEventArgs e)
        {
            System.Drawing.Point cursor = System.Windows.Forms.Cursor.Position;
            // Screen pixels are scaled into the 1366x768 design space. With ViewBoxWidth 1920, a
            // cursor X of 960 becomes 960 * 1366 / 1920 = 683.
            double left = cursor.X * 1366 / ScreenPara.ViewBoxWidth;
            double top = cursor.Y * 768 / ScreenPara.ViewBoxHeight;
            // Dragging only happens while the left button is held with the pointer in the panel's
            // top 32 units and left 600 units. The panel's corner is then placed 26 left of and 20
            // above the cursor.
            if (Mouse.GetPosition(this).Y < 32 && Mouse.GetPosition(this).X < 600)
            {
                if (e.LeftButton == MouseButtonState.Pressed)
                {
                    this.Margin = new Thickness(left - 26, top - 20, 0, 0);
                }
            }
        }

        private void Uc_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void Uc_MouseUp(object sender, MouseButtonEventArgs e)
        {
        }

        private void Enter_Click(object sender, RoutedEventArgs e)
        {
            KeyBoardHelper.SendEnterKey();
        }

    }
}
