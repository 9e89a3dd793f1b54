/*
 * Waiting screen for a refund query. Set must be called first so that PayMentId and SaleType
 * describe the refund. RefundQuery switches the view to its waiting state, starts a one-second
 * countdown from 10 and passes PayMentId to ErpEventCenter.SetRefundQueryHandler. When the
 * countdown reaches zero, the timer is dropped and WaitingComplete shows the unresolved message
 * and sets IsEnd back to true. Cancel, Close and Esc return to the refund order list chosen from
 * SaleType.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// RefundQueryView.xaml 的交互逻辑
    /// </summary>
    public partial class RefundQueryView : UserControl
    {
        /// <summary>
        /// Stays zero until Set is called.
        /// </summary>
        public long PayMentId = 0;
        public EOrderSaleType SaleType;
        public RefundQueryView()
        {
            InitializeComponent();
            // Each load restores the idle state: the default message, an empty tip, and IsEnd
            // true.
            this.Loaded += (s, e) =>
            {
                Message = "退款处理中";
                Tip = "";
                IsEnd = true;
                IsAlive = true;
            };
            this.Unloaded += (s, e) =>
            {
                // Unloading stops the waiting animation before the view goes away.
                StopStory();
                IsAlive = false;
            };
            // IsAlive is set true on load and false on unload, so the Esc
            // handler acts only while the view is loaded.
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive) return;
                Cancel_Click(null, null);
            };
        }

        public void Set(long Id, EOrderSaleType saleType)
        {
            PayMentId = Id;
            SaleType = saleType;
        }

        private bool IsAlive { get; set; }
        /// <summary>
        /// The field initializer runs at construction, so the resource must already be in the
        /// application resources then; FindResource throws if the key is missing.
        /// </summary>
        Storyboard story = Application.Current.FindResource("Storyboard.Waiting.Green") as Storyboard;
        public void StartStory()
        {
            // Beginning with isControllable set to true is what lets StopStory halt it later
            // through Storyboard.Stop.
            story.Begin(ImgLoop,true);
        }
        public void StopStory()
        {
            story.Stop(ImgLoop);
        }

        public string Message
        {
            get { return (string)GetValue(MessageProperty); }
            set { SetValue(MessageProperty, value); }
        }
        public static DependencyProperty MessageProperty =
            DependencyProperty.Register("Message", typeof(string), typeof(RefundQueryView),
            new PropertyMetadata("退款处理中"));

        public string Tip
        {
            get { return (string)GetValue(TipProperty); }
            set { SetValue(TipProperty, value); }
        }
        public static DependencyProperty TipProperty =
            DependencyProperty.Register("Tip", typeof(string), typeof(RefundQueryView), new PropertyMetadata("Tip"));

        public bool IsEnd
        {
            get { return (bool)GetValue(IsEndProperty); }
            set { SetValue(IsEndProperty, value); }
        }
        public static DependencyProperty IsEndProperty =
            DependencyProperty.Register("IsEnd", typeof(bool), typeof(RefundQueryView));

        public static object[] GetViews()
        {
            return new object[]{
                new RegionView<MovieLayout>("MovieRegion", "MovieLayout"),
                CurrentView()
                };
        }

        public static object CurrentView()
        {
            return new RegionView<RefundQueryView>("MovieContent", "RefundQueryView");
        }

        #region 倒计时
        public static readonly DependencyProperty LeftTimeProperty =
            DependencyProperty.Register("LeftTime", typeof(int), typeof(RefundQueryView), new PropertyMetadata(0));
        public int LeftTime
        {
            get { return (int)GetValue(LeftTimeProperty); }
            set { SetValue(LeftTimeProperty, value); }
        }

        private DispatcherTimer TmCounter;

        public void StartCounter()
        {
            // A second call while the timer runs does nothing. RefundQuery still resets LeftTime
            // to 10, so a running countdown restarts from 10.
            if (TmCounter == null)
            {
                TmCounter = new DispatcherTimer();
                TmCounter.Interval = TimeSpan.FromMilliseconds(1000);
                TmCounter.Tick += (s, e) =>
                {
                    // Each tick removes one second, so after RefundQuery it reaches 0 on the tenth
                    // tick.
                    LeftTime--;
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
                // Nulling the timer lets the next StartCounter create a fresh one.
                TmCounter = null;

                WaitingComplete();
            }
        }

        private void WaitingComplete()
        {
            //业主最多10秒轮询过程中没有获取退款结果，则认为退款异常，等待业主人工处理。
            Message = "退款处理中";
            Tip = "退款处理中，请重新查询或联系星河优选运营人员";
            IsEnd = true;
        }
        #endregion

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<PayNullView>(true);
            var view = NavService.NavigateToPage<OrderView>(true);
            // OrderView opens after PayNullView clears the pay area and is then filtered to
            // refunds; Retail sales give MenuType 2 and every other sale type gives 4.
            view.OrderType = EOrderType.Refund;
            view.MenuType = SaleType == EOrderSaleType.Retail ? 2 : 4;
        }

        private void Close_Click(object sender, EventArgs e)
        {
            Cancel_Click(null, null);
        }

        private void Check_Click(object sender, RoutedEventArgs e)
        {
            RefundQuery();
        }

        public void RefundQuery()
        {
            Message = "退款处理中,等待查询";
            Tip = "";
            // IsEnd false marks the query as in progress until WaitingComplete sets it back.
            IsEnd = false;
            LeftTime = 10;
            this.StartCounter();
            ErpEventCenter.SetRefundQueryHandler(this.PayMentId, 0);
        }
    }
}
