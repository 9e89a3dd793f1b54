using System.Windows;
using System.Windows.Controls;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// The payment lines of an order (how it was paid or paid back), as a pop-up over the order pages.
    /// </summary>
    public partial class PayDetailView : UserControl
    {
        public static DependencyProperty OrderInfoProperty = DependencyProperty.Register("OrderInfo", typeof(SaleOrderInfoModel), typeof(PayDetailView));

        public PayDetailView()
        {
            InitializeComponent();
        }

        public SaleOrderInfoModel OrderInfo
        {
            get { return (SaleOrderInfoModel)GetValue(OrderInfoProperty); }
            set { SetValue(OrderInfoProperty, value); }
        }

        /// <summary>
        /// Shows one row per payment of the order.
        /// </summary>
        public void Set(SaleOrderInfoModel order)
        {
            OrderInfo = order;
            StackPayment.Children.Clear();
            foreach (var payment in order?.PaymentDetails ?? new System.Collections.Generic.List<SaleOrderPaymentDetailsModel>())
                StackPayment.Children.Add(new OrderPayDetailItem(payment));
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<PayNullView>();
        }

        public static object[] GetViews()
        {
            return new object[] { new RegionView<PayLayout>("PayRegion", "PayLayout"), CurrentView() };
        }

        public static object CurrentView()
        {
            return new RegionView<PayDetailView>("PayContent", "PayDetailView");
        }
    }
}
