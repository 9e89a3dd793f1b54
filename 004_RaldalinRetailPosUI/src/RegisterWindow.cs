/*
 * Collects a registration code and submits it for activation. RegCode and Reason are dependency
 * properties that default to an empty string, so the view can bind to them. Submit_Click closes
 * the window only on success; otherwise it writes the service message or the exception text to
 * Reason. Closing or going back ends the whole process, and the top 50 pixels serve as a drag
 * handle.
 */
using System;
using Raldalin.RetailPos.Interface;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Raldalin.RetailPos.Style;
using Raldalin.RetailPos.Common;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// RegisterWindow.xaml 的交互逻辑
    /// </summary>
    public partial class RegisterWindow : Window
    {
        public RegisterWindow()
        {
            InitializeComponent();
        }

        public string RegCode
        {
            set { SetValue(RegCodeProperty, value); }
            get { return (string)GetValue(RegCodeProperty); }
        }

        public string Reason
        {
            set { SetValue(ReasonProperty, value); }
            get { return (string)GetValue(ReasonProperty); }
        }


        private void Submit_Click(object sender, RoutedEventArgs e)
        {
            if (RegCode == "")
            {
                Reason = "注册码不能为空。";
                return;
            }
            try
            {
                var apiResult = Api.ActiveService.SoftActive(RegCode);
                if (apiResult.Successed)
                {

                    this.Close();
                }
                else
                {
                    Reason = apiResult.Message;
                }
            }
            catch (Exception ex)
            {
                // An exception is shown as text instead of propagating, so the window stays open
                // for another attempt.
                Reason = ex.Message;
            }
        }

        private void Move_MouseMove(object sender, MouseEventArgs e)
        {
            Point mousePoint = Mouse.GetPosition(this);
            // The position is measured relative to this window, so a left-button press at y = 30
            // drags the window and one at y = 80 does nothing.
            if (mousePoint.Y < 50)
            {
                if (e.LeftButton == MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
        }

        private void Close_Click(object sender, EventArgs e)
        {
            // Exits the whole application with code 0, not just this window.
            System.Environment.Exit(0);
        }

        private void Back_Click(object sender, RoutedEventArgs e)
        {
            // Nulls are passed because Close_Click does not use its arguments.
            Close_Click(null, null);
        }

        public static DependencyProperty RegCodeProperty = DependencyProperty.Register("RegCode", typeof(string), typeof(RegisterWindow), new PropertyMetadata(""));

        public static DependencyProperty ReasonProperty = DependencyProperty.Register("Reason", typeof(string), typeof(RegisterWindow), new PropertyMetadata(""));
    }
}
