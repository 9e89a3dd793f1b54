/*
 * Defines a WPF user control for one refund line, holding a refund amount, an original amount and
 * a method name as dependency properties whose wrappers go straight through GetValue and SetValue.
 */
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// OrderRefundMethodItem.xaml 的交互逻辑
    /// </summary>
    public partial class OrderRefundMethodItem : UserControl
    {
        public OrderRefundMethodItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 退款金额
        /// </summary>
        public static DependencyProperty RefundAmountProperty = DependencyProperty.Register("RefundAmount", typeof(decimal), typeof(OrderRefundMethodItem), new PropertyMetadata(0.00m));
        /// <summary>
        /// Starts at 0.00m from the metadata; the default is written as a decimal literal because a
        /// plain 0 would be an int and would not match the registered decimal type.
        /// </summary>
        public decimal RefundAmount
        {
            get { return (decimal)GetValue(RefundAmountProperty); }
            set { SetValue(RefundAmountProperty, value); }
        }

        /// <summary>
        /// 原收金额
        /// </summary>
        public static DependencyProperty OrignalAmountProperty = DependencyProperty.Register("OrignalAmount", typeof(decimal), typeof(OrderRefundMethodItem), new PropertyMetadata(0.00m));
        public decimal OrignalAmount
        {
            get { return (decimal)GetValue(OrignalAmountProperty); }
            set { SetValue(OrignalAmountProperty, value); }
        }

        /// <summary>
        /// 付款方式
        /// </summary>
        public static DependencyProperty MethodProperty = DependencyProperty.Register("Method", typeof(string), typeof(OrderRefundMethodItem), new PropertyMetadata(""));
        /// <summary>
        /// Defaults to an empty string rather than null, so reading it before any assignment never
        /// yields null.
        /// </summary>
        public string Method
        {
            get { return (string)GetValue(MethodProperty); }
            set { SetValue(MethodProperty, value); }
        }
    }
}
