/*
 * Payment-waiting view shown in the movie region while a payment is collected. On Loaded it starts
 * the looping waiting animation, resets the messages and a 30-second countdown, and focuses
 * BtnExtra; when the countdown reaches zero WaitingComplete switches to the not-received text and
 * sets IsEnd. From there Check restarts the wait and asks ErpEventCenter for a payment query, Cash
 * ends the wait and opens PayView, and Cancel or Escape ends it and returns to MovieNullView.
 * IsAlive is true only between Loaded and Unloaded.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// PayingMovieView.xaml 的交互逻辑
    /// </summary>
    public partial class PayingMovieView : UserControl
    {
        public static DependencyProperty MessageProperty = DependencyProperty.Register("Message", typeof(string), typeof(PayingMovieView), new PropertyMetadata("Message"));
        public static DependencyProperty TipProperty = DependencyProperty.Register("Tip", typeof(string), typeof(PayingMovieView), new PropertyMetadata("Tip"));
        public static DependencyProperty IsEndProperty = DependencyProperty.Register("IsEnd", typeof(bool), typeof(PayingMovieView), new PropertyMetadata(false));

        /// <summary>
        /// Looked up once per instance from application resources; FindResource throws if the key
        /// is missing.
        /// </summary>
        Storyboard story = Application.Current.FindResource("Storyboard.Waiting.Green") as Storyboard;
        private DispatcherTimer TmCounter;

        public PayingMovieView()
        {
            InitializeComponent();

            Loaded += (s, e) =>
            {
                StartStory();

                IsAlive = true;
                LeftTime = 30;
                StartCounter();
                Message = "正在收款，请勿离开";
                Tip = "";
                IsEnd = false;
                BtnExtra.Focus();
            };

            Unloaded += (s, e) =>
            {
                StopStory();
                IsAlive = false;
            };

            // The Escape handler is attached to a static event and is not removed in this class,
            // so IsAlive keeps it from cancelling once the view is unloaded.
            KeyEventCenter.EscPressed += (s, e) =>
                {
                    if (!IsAlive) return;
                    Cancel_Click(null, null);
                };
        }

        private bool IsAlive { get; set; }

        #region Animation 问题 
        public void StartStory()
        {
            // Passing true makes the storyboard controllable, which Stop(ImgLoop) needs to halt
            // it.
            story.Begin(ImgLoop, true);
        }
        public void StopStory()
        {
            story.Stop(ImgLoop);
        }
        #endregion

        public string Message
        {
            get { return (string)GetValue(MessageProperty); }
            set { SetValue(MessageProperty, value); }
        }

        public string Tip
        {
            get { return (string)GetValue(TipProperty); }
            set { SetValue(TipProperty, value); }
        }

        public bool IsEnd
        {
            get { return (bool)GetValue(IsEndProperty); }
            set { SetValue(IsEndProperty, value); }
        }

        public static object[] GetViews()
        {
            return new object[] { new RegionView<MovieLayout>("MovieRegion", "MovieLayout"), CurrentView() };
        }
        /// <summary>
        /// 获取支付视图
        /// </summary>
        /// <returns></returns>
        public static object CurrentView()
        {
            // Unlike NoticeView, the view name here is fixed.
            return new RegionView<PayingMovieView>("MovieContent", "PayingMovieView");
        }

        public static readonly DependencyProperty LeftTimeProperty = DependencyProperty.Register("LeftTime", typeof(int), typeof(PayingMovieView), new PropertyMetadata(0));

        public int LeftTime
        {
            get { return (int)GetValue(LeftTimeProperty); }
            set { SetValue(LeftTimeProperty, value); }
        }
        public void StartCounter()
        {
            if (TmCounter == null)
            {
                TmCounter = new DispatcherTimer();
                TmCounter.Interval = TimeSpan.FromMilliseconds(1000);
                TmCounter.Tick += (s, e) =>
                 {
                     // Starting from 30, the counter reaches 0 on the thirtieth tick, about thirty
                     // seconds after the start.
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
                TmCounter = null;
                // Timeout only changes the text and IsEnd; it does not navigate or cancel the
                // payment.
                WaitingComplete();
            }
        }
        private void WaitingComplete()
        {
            Message = "未收到支付通知";
            Tip = "未收到支付通知，如您已当面确认已支付成功，可再次发起支付查询或转为现金记账完成订单。";
            IsEnd = true;

        }
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Stop is called with null here and with false from Cash; the navigation back to
            // MovieNullView happens before the cancel handler is set.
            ErpEventCenter.StopPayingMovie(null);
            NavService.NavigateToPage<MovieNullView>(true);
            ErpEventCenter.SetPayToCancelHandler();
        }

        private void Close_Click(object sender, System.EventArgs e)
        {
            Cancel_Click(null, null);
        }

        private void Check_Click(object sender, RoutedEventArgs e)
        {
            Message = "正在收款，请勿离开";
            Tip = "";
            IsEnd = false;
            // After a timeout TmCounter is null, so StartCounter builds a new timer; if the old
            // one is still running it keeps going with LeftTime reset to 30.
            LeftTime = 30;
            StartCounter();
            ErpEventCenter.SetPaySelectHandler();
        }

        private void Cash_Click(object sender, RoutedEventArgs e)
        {
            ErpEventCenter.StopPayingMovie(false);
            // MovieNullView empties the movie region before PayView is navigated to.
            NavService.NavigateToPage<MovieNullView>(true);
            NavService.NavigateToPage<PayView>(true);
            ErpEventCenter.SetPayToCashHandler();
        }

    }
}
