/*
 * A payment-area panel for an order exchange step shows a quantity, a refund amount and
 * per-channel amounts and serial numbers, all held as string dependency properties for the XAML to
 * bind. Its buttons and the Esc key only navigate. Confirm first empties the pay content with
 * PayNullView, then opens OrderChangeInfoView. Cancel and Esc only empty the pay content. Loaded
 * and Unloaded toggle IsAlive, so the global Esc subscription acts only while this control is
 * shown. GetViews pairs the shared PayLayout region with this control's own region entry.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 订单换购方式界面
    /// </summary>
    public partial class OrderChangeMethodView : UserControl
    {
        #region 构造


        public OrderChangeMethodView()
        {
            InitializeComponent();

            // IsAlive is true only between Loaded and Unloaded. The Esc handler below depends on
            // that window.
            Loaded += (s, e) =>
            {
                IsAlive = true;
            };
            Unloaded += (s, e) =>
            {
                IsAlive = false;
            };

            // KeyEventCenter is a shared static event, so every constructed instance receives each
            // Esc press. The IsAlive check keeps instances that are not on screen from navigating.
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive) return;
                // Cancel_Click never reads its arguments, so passing nulls here is harmless.
                Cancel_Click(null, null);
            };
        }

        bool IsAlive { get; set; }

        #endregion

        #region 属性
        /// <summary>
        /// 数量
        /// </summary>
        public string Qty
        {
            get { return (string)GetValue(QtyProperty); }
            set { SetValue(QtyProperty, value); }
        }
        /// <summary>
        /// Qty and RefundAmount default to their own names as text. An unset field therefore shows
        /// the words "Qty" or "RefundAmount", while the four channel properties below default to an
        /// empty string.
        /// </summary>
        public static DependencyProperty QtyProperty =
            DependencyProperty.Register("Qty", typeof(string), typeof(OrderChangeMethodView), new PropertyMetadata("Qty"));

        /// <summary>
        /// 退款金额
        /// </summary>
        public string RefundAmount
        {
            get { return (string)GetValue(RefundAmountProperty); }
            set { SetValue(RefundAmountProperty, value); }
        }
        public static DependencyProperty RefundAmountProperty =
            DependencyProperty.Register("RefundAmount", typeof(string), typeof(OrderChangeMethodView), new PropertyMetadata("RefundAmount"));


        /// <summary>
        /// 微信金额
        /// </summary>
        public string WxPayAmount
        {
            get { return (string)GetValue(WxPayAmountProperty); }
            set { SetValue(WxPayAmountProperty, value); }
        }
        public static DependencyProperty WxPayAmountProperty =
            DependencyProperty.Register("WxPayAmount", typeof(string), typeof(OrderChangeMethodView), new PropertyMetadata(""));
        /// <summary>
        /// 微信流水号
        /// </summary>
        public string WxSn
        {
            get { return (string)GetValue(WxSnProperty); }
            set { SetValue(WxSnProperty, value); }
        }
        public static DependencyProperty WxSnProperty =
            DependencyProperty.Register("WxSn", typeof(string), typeof(OrderChangeMethodView), new PropertyMetadata(""));

        /// <summary>
        /// 支付宝金额
        /// </summary>
        public string AliPayAmount
        {
            get { return (string)GetValue(AliPayAmountProperty); }
            set { SetValue(AliPayAmountProperty, value); }
        }
        public static DependencyProperty AliPayAmountProperty =
            DependencyProperty.Register("AliPayAmount", typeof(string), typeof(OrderChangeMethodView), new PropertyMetadata(""));
        /// <summary>
        /// 支付宝流水
        /// </summary>
        public string AliSn
        {
            get { return (string)GetValue(AliSnProperty); }
            set { SetValue(AliSnProperty, value); }
        }
        public static DependencyProperty AliSnProperty =
            DependencyProperty.Register("AliSn", typeof(string), typeof(OrderChangeMethodView), new PropertyMetadata(""));

        /// <summary>
        /// 现金金额
        /// </summary>
        public string CashPayAmount
        {
            get { return (string)GetValue(CashPayAmountProperty); }
            set { SetValue(CashPayAmountProperty, value); }
        }
        public static DependencyProperty CashPayAmountProperty =
            DependencyProperty.Register("CashPayAmount", typeof(string), typeof(OrderChangeMethodView), new PropertyMetadata(""));


        #endregion
        #region  Region方法
        public static object[] GetViews()
        {
            // It returns two region entries: the PayLayout shell for "PayRegion", and this control
            // for "PayContent" under the key from CurrentView.
            return new object[] { new RegionView<PayLayout>("PayRegion", "PayLayout"), CurrentView() };
        }
        public static object CurrentView()
        {
            // Frame 1 is the method that called CurrentView, and its ReflectedType name becomes
            // the region key. When called from GetViews, the key is "OrderChangeMethodView".
            System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
            System.Reflection.MethodBase mb = st.GetFrame(1).GetMethod();
            //获取调用当前方法的类名

            return new RegionView<OrderChangeMethodView>("PayContent", mb.ReflectedType.Name);
        }
        private void Close_Click(object sender, EventArgs e)
        {
            // Close behaves like Cancel. It only swaps the pay content for the empty PayNullView.
            NavService.NavigateToPage<PayNullView>();
        }

        #endregion

        #region 事件
        private void Enter_Click(object sender, RoutedEventArgs e)
        {
            // The pay content is emptied first, and then OrderChangeInfoView is opened as a
            // separate navigation.
            NavService.NavigateToPage<PayNullView>();
            NavService.NavigateToPage<OrderChangeInfoView>();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<PayNullView>();
        }

        #endregion
    }
}
