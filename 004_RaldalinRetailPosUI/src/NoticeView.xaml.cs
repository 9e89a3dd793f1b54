/*
 * Shows the current notice in a navigation region and closes by navigating to NoticeNullView.
 * Message and type are read on Loaded from the shared Api.NoticeService.NoticeInfo, which must be
 * set before navigation. For an auto-close notice, a one-second DispatcherTimer counts LeftTime
 * down from Period and closes the view at zero; a left click closes it at once. Unloaded stops a
 * running timer, and that stop also issues the close navigation.
 */
using Raldalin.RetailPos.Common.Enums;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.Diagnostics;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// NoticeView.xaml 的交互逻辑
    /// </summary>
    public partial class NoticeView : UserControl
    {
        public static DependencyProperty MsgTypeProperty = DependencyProperty.Register("MsgType", typeof(NoticeType), typeof(NoticeView), new PropertyMetadata(NoticeType.INFO));
        public static DependencyProperty MessageProperty = DependencyProperty.Register("Message", typeof(string), typeof(NoticeView), new PropertyMetadata("Message"));

        private DispatcherTimer TmCounter;
        public NoticeView()
        {
            InitializeComponent();

            Loaded += (s, e) =>
            {
                var model = Api.NoticeService.NoticeInfo;
                Message = model.Message;
                MsgType = model.Type;

                if (model.IsAutoClose)
                {
                    LeftTime = model.Period;
                    StartCounter();
                }
            };
            Unloaded += (s, e) =>
            {
                StopCounter();
            };
        }

        public static object[] GetViews()
        {
            // Returns the layout region view first, then the content view built by CurrentView.
            return new object[] { new RegionView<NoticeLayout>("NoticeRegion", "NoticeLayout"), CurrentView() };
        }
        public static object CurrentView()
        {
            // Frame 1 is the caller of this method, so the view name is the caller's class name;
            // called from GetViews it is NoticeView.
            System.Reflection.MethodBase method = new StackTrace().GetFrame(1).GetMethod();
            return new RegionView<NoticeView>("NoticeContent", method.ReflectedType.Name);
        }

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
        private void User_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            NavService.NavigateToPage<NoticeNullView>(true);
        }

        public static readonly DependencyProperty LeftTimeProperty = DependencyProperty.Register("LeftTime", typeof(int), typeof(NoticeView), new PropertyMetadata(0));

        public int LeftTime
        {
            get { return (int)GetValue(LeftTimeProperty); }
            set { SetValue(LeftTimeProperty, value); }
        }
        public void StartCounter()
        {
            // The null check keeps a second call from starting a second timer while one is
            // running.
            if (TmCounter == null)
            {
                TmCounter = new DispatcherTimer();
                TmCounter.Interval = TimeSpan.FromMilliseconds(1000);
                TmCounter.Tick += (s, e) =>
                 {
                     // With Period 3, LeftTime goes 2, 1, 0 and the view closes on the third tick;
                     // a Period of 0 or less closes after the first.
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
                // Clearing the field lets StartCounter build a new timer and makes repeat
                // StopCounter calls skip the close.
                TmCounter = null;
                CloseView();
            }
        }
        private void CloseView()
        {
            NavService.NavigateToPage<NoticeNullView>(true);
        }
    }
}
