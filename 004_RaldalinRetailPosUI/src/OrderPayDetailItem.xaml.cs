/*
 * Displays one payment entry of an order. The constructor that takes a model stores it in
 * PaymentInfo for the XAML bindings. The property has no registered default, so it stays null when
 * the parameterless constructor is used.
 */
using Raldalin.RetailPos.Common;
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 交易支付方式详情
    /// </summary>
    public partial class OrderPayDetailItem : UserControl
    {
        public static DependencyProperty PaymentInfoProperty = DependencyProperty.Register("PaymentInfo", typeof(SaleOrderPaymentDetailsModel), typeof(OrderPayDetailItem));
        /// <summary>
        /// 交易支付方式详情
        /// </summary>
        public SaleOrderPaymentDetailsModel PaymentInfo
        {
            get { return (SaleOrderPaymentDetailsModel)GetValue(PaymentInfoProperty); }
            set { SetValue(PaymentInfoProperty, value); }
        }

        public OrderPayDetailItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chaining to this() runs InitializeComponent before PaymentInfo is assigned.
        /// </summary>
        public OrderPayDetailItem(SaleOrderPaymentDetailsModel saleOrderPaymentDetailsModel) : this()
        {
            PaymentInfo = saleOrderPaymentDetailsModel;
        }
    }
}
