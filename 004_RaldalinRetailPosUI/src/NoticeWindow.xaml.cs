/*
 * Dialog window owned by the main window that shows a NoticeInfo passed to its constructor and
 * reports the user's answer through IsOk. The info's message, type and button captions are copied
 * into dependency properties on Loaded. Confirm sets IsOk to true and No sets it to false, each
 * closing the window; Enter picks Confirm when BtnEnter is visible and No otherwise, and Escape
 * picks No. When the info is auto-close, a one-second timer counts LeftTime down from Period and
 * closes the window at zero, leaving IsOk null.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Common.Enums;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// NoticeWindow.xaml 的交互逻辑
    /// </summary>
    public partial class NoticeWindow : Window
    {
        public static DependencyProperty MsgTypeProperty = DependencyProperty.Register("MsgType", typeof(NoticeType), typeof(NoticeWindow), new PropertyMetadata(NoticeType.INFO));
        public static DependencyProperty MessageProperty = DependencyProperty.Register("Message", typeof(string), typeof(NoticeWindow), new PropertyMetadata("Message"));
        /// <summary>
        /// Both caption defaults are "Message" until Loaded copies the info's TipConfirm and
        /// TipCancel.
        /// </summary>
        public static DependencyProperty TipConfirmProperty = DependencyProperty.Register("TipConfirm", typeof(string), typeof(NoticeWindow), new PropertyMetadata("Message"));
        public static DependencyProperty TipCancelProperty = DependencyProperty.Register("TipCancel", typeof(string), typeof(NoticeWindow), new PropertyMetadata("Message"));
        private DispatcherTimer TmCounter;

        public NoticeWindow(NoticeInfo info)
        {
            InitializeComponent();
            // Setting Owner keeps the window above the main window and closes it together with the
            // main window.
            Owner = Application.Current.MainWindow;

            Loaded += (s, e) =>
            {
                // info is captured by the closure, so its values are read when the window loads,
                // not when it is built.
                var model = info;
                Message = model.Message;
                MsgType = model.Type;
                TipCancel = model.TipCancel;
                TipConfirm = model.TipConfirm;

                if (model.IsAutoClose)
                {
                    LeftTime = model.Period;
                    StartCounter();
                }
            };
        }

        /// <summary>
        /// 获取真，假状态
        /// </summary>
        public bool? IsOk { get; set; }

        public NoticeType MsgType
        {
            get { return (NoticeType)GetValue(MsgTypeProperty); }
            set { SetValue(MsgTypeProperty, value); }
        }
        public string Message
        {
            get { return (string)GetValue(MessageProperty); }
            set { SetValue(MessageProperty, value); }
        }
        public string TipConfirm
        {
            get { return (string)GetValue(TipConfirmProperty); }
            set { SetValue(TipConfirmProperty, value); }
        }

        public string TipCancel
        {
            get { return (string)GetValue(TipCancelProperty); }
            set { SetValue(TipCancelProperty, value); }
        }

        public static readonly DependencyProperty LeftTimeProperty = DependencyProperty.Register("LeftTime", typeof(int), typeof(NoticeWindow), new PropertyMetadata(0));

        public int LeftTime
        {
            get { return (int)GetValue(LeftTimeProperty); }
            set { SetValue(LeftTimeProperty, value); }
        }
        public void StartCounter()
        {
            // Only the first call starts a timer; later calls while it runs are ignored.
            if (TmCounter == null)
            {
                TmCounter = new DispatcherTimer();
                TmCounter.Interval = TimeSpan.FromMilliseconds(1000);
                TmCounter.Tick += (s, e) =>
                 {
                     // Period 5 gives LeftTime 4, 3, 2, 1, 0 over five ticks and closes on the
                     // fifth; a Period of 0 or less closes on the first tick.
                     LeftTime -= 1;
                     if (LeftTime <= 0)
                     {
                         StopCounter();
                     }
                 };
                TmCounter.Start();
            }
        }

        private void StopCounter()
        {
            if (TmCounter != null)
            {
                TmCounter.Stop();
                // Closing here does not set IsOk, so a timed-out window reports null.
                this.Close();
                TmCounter = null;
            }
        }

        private void Confirm_Click(object sender, RoutedEventArgs e)
        {
            IsOk = true;
            this.Close();
        }

        private void No_Click(object sender, RoutedEventArgs e)
        {
            IsOk = false;
            this.Close();
        }
        private void Uc_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Reading BtnEnter's visibility lets Enter fall back to No when the confirm button
                // is hidden.
                if (BtnEnter.Visibility == Visibility.Visible)
                {
                    Confirm_Click(null, null);
                }
                else
                {
                    No_Click(null, null);
                }
            }
            else if (e.Key == Key.Escape)
            {
                No_Click(null, null);
            }
        }
    }
}
