/*
 * Renders a compact row for one sale order. The model constructor keeps the SaleOrderInfoModel in
 * OrderInfo, derives the status text and displayed amount, adds up to five product thumbnails, and
 * shows the delivery panel only for delivery orders. The buttons act on OrderInfo.Id through the
 * shared Api services to open the detail or refund pages, reprint a freshly fetched copy, or
 * cancel the order, so they rely on the row having been built with a model.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using Raldalin.RetailPos.Style;

namespace Raldalin.RetailPos.UI
{
    public partial class OrderMiniListItem : UserControl
    {
        public static DependencyProperty OrderInfoProperty = DependencyProperty.Register("OrderInfo", typeof(SaleOrderInfoModel), typeof(OrderMiniListItem), new PropertyMetadata(null));
        public static DependencyProperty PayAmountProperty = DependencyProperty.Register("PayAmount", typeof(decimal), typeof(OrderMiniListItem), new PropertyMetadata(0m));
        public static DependencyProperty OrderStateProperty = DependencyProperty.Register("OrderState", typeof(string), typeof(OrderMiniListItem), new PropertyMetadata(""));

        public OrderMiniListItem()
        {
            InitializeComponent();
        }

        public OrderMiniListItem(SaleOrderInfoModel saleOrder)
            : this()
        {
            this.OrderInfo = saleOrder;
            // A fully refunded order shows its return-type name instead of its state name:
            // ReturnType AllRefund yields ReturnTypeName, and any other value yields StateName.
            this.OrderState = OrderInfo.ReturnType == EOrderReturnState.AllRefund ? OrderInfo.ReturnTypeName : OrderInfo.StateName;
            // A PaymentAmount of exactly zero falls back to OrderAmount. PaymentAmount 0 with
            // OrderAmount 58.50 displays 58.50, while PaymentAmount 40 displays 40 whatever
            // OrderAmount is.
            this.PayAmount = saleOrder.PaymentAmount == 0 ? saleOrder.OrderAmount : saleOrder.PaymentAmount;
            foreach (SaleOrderDetailsModel detail in saleOrder.Details)
            {
                this.StackImage.Children.Add(new Image() { Width = 64, Height = 64, Margin = new Thickness(10, 0, 0, 0), Source = ImageHelper.GetRemoteImage(detail.ImageHttpUrl) });
                // This uses break rather than return, so the delivery visibility below is still
                // set when the five-child limit is hit; eight detail lines give five images.
                if (StackImage.Children.Count >= 5) break;
            }
            // Any delivery method other than Delivery collapses the panel, so it takes no layout
            // space.
            StackDeliever.Visibility = saleOrder.DeliveryMethod == EOrderDeliveryType.Delivery ? Visibility.Visible : Visibility.Collapsed;
        }

        public SaleOrderInfoModel OrderInfo
        {
            get { return (SaleOrderInfoModel)GetValue(OrderInfoProperty); }
            set { SetValue(OrderInfoProperty, value); }
        }

        public decimal PayAmount
        {
            get { return (decimal)GetValue(PayAmountProperty); }
            set { SetValue(PayAmountProperty, value); }
        }

        public string OrderState
        {
            get { return (string)GetValue(OrderStateProperty); }
            set { SetValue(OrderStateProperty, value); }
        }

        private void Detail_Click(object sender, RoutedEventArgs e)
        {
            var view = Api.NavService.NavigateToPage<OrderMiniDetailView>();
            // SetCode is called on the returned page before SetContent hands it OrderInfo.Id.
            view.SetCode("");
            view.SetContent(this.OrderInfo.Id);
        }

        /// <summary>
        /// Only the points-deduction rule is checked here. When it applies, the handler returns
        /// before any navigation.
        /// </summary>
        private void Refund_Click(object sender, RoutedEventArgs e)
        {
            if(Api.LoginService.AllIntegralSetting.DeductionLimit == EDeductionLimit.Not && this.OrderInfo.DeductionIntegral > 0)
            {
                MessageCenter.ShowCautionMessage("积分抵扣订单不允许退货");
                return;
            }
            var view = Api.NavService.NavigateToPage<OrderRefundDetailView>();
            view.SetContent(this.OrderInfo.Id);
        }

        private void Change_Click(object sender, RoutedEventArgs e)
        {
            Api.NavService.NavigateToPage<OrderChangeDetailView>();
        }

        /// <summary>
        /// Fetches the order by id, marks the fetched model as a reprint, and prints it with
        /// OrderTemplate.xml. A failed fetch and any exception each show a message instead.
        /// </summary>
        private void Print_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var result = Api.OrderService.GetSaleOrderDetail(this.OrderInfo.Id);
                if (result != null && result.Successed)
                {
                    var model = result.Data;
                    model.IsRePrintOrder = true;
                    var properties = new OrderPropertyCollection();
                    Api.PrinterSettingsService.Print(properties, model, "OrderTemplate.xml");
                }
                else
                {
                    MessageCenter.ShowCautionMessage("获取订单失败");
                    return;
                }
            }
            catch (Exception)
            {
                MessageCenter.ShowCautionMessage("打印失败");
            }
        }

        /// <summary>
        /// Sends the cancel request immediately, with no confirmation prompt, and stays on the
        /// current page whether it succeeds or fails. Null and unsuccessful results both report
        /// failure.
        /// </summary>
        private void CloseTransaction_Click(object sender, RoutedEventArgs e)
        {
            MiniAppOrderCancelRequestModel miniAppOrderCancelRequestModel = new MiniAppOrderCancelRequestModel();
            miniAppOrderCancelRequestModel.Id = this.OrderInfo.Id;
            var result = Api.OrderService.MiniAppOrderCancel(miniAppOrderCancelRequestModel);
            if (result != null && result.Successed)
            {
                MessageCenter.ShowCautionMessage("取消成功");

            }
            else
            {
                MessageCenter.ShowCautionMessage("取消失败");
            }
        }
    }
}
