/*
 * Shows one sale order fetched by its id. SetContent loads the order from the order service, fills
 * the OrderInfo, PayMethod and CreateTime dependency properties, and rebuilds the line-item stack
 * with one OrderDetailTabItem per detail. The button handlers then read the loaded OrderInfo, so
 * SetContent must have succeeded before payment detail, whole-order return or reprint is used.
 * Reprint fetches the order again rather than reusing the stored one. The back button and the Esc
 * key both return to OrderView; Esc does so only while this control is loaded.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// OrderDetailView.xaml 的交互逻辑
    /// </summary>
    public partial class OrderDetailView : UserControl
    {
        /// <summary>
        /// OrderInfo holds the order last loaded by SetContent. It is null until then, and the
        /// click handlers read its fields.
        /// </summary>
        public static DependencyProperty OrderInfoProperty =
               DependencyProperty.Register("OrderInfo", typeof(SaleOrderInfoModel), typeof(OrderDetailView), new PropertyMetadata(null));

        /// <summary>
        /// PayMethod starts as a placeholder label until SetContent replaces it.
        /// </summary>
        public static DependencyProperty PayMethodProperty =
               DependencyProperty.Register("PayMethod", typeof(string), typeof(OrderDetailView), new PropertyMetadata("支付方式"));

        public static DependencyProperty CreateTimeProperty =
               DependencyProperty.Register("CreateTime", typeof(string), typeof(OrderDetailView), new PropertyMetadata(""));
        public OrderDetailView()
        {
            InitializeComponent();
            // Loaded and Unloaded toggle IsAlive so the shared Esc handler below can tell whether
            // this instance is on screen.
            Loaded += (s, e) => IsAlive = true;
            Unloaded += (s, e) => IsAlive = false;

            // EscPressed is a static event shared across views. Without the IsAlive check, every
            // instance created so far would navigate back on Esc.
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive) return;
                Back_Click(null, null);
            };

        }

        private bool IsAlive { get; set; }

        public void SetContent(Int64 SaleId)
        {
            OperateResult<SaleOrderInfoModel> result = Api.OrderService.GetSaleOrderDetail(SaleId);
            // On a null or failed result the view shows a caution and goes back to the order list
            // instead of filling the fields.
            if (result != null && result.Successed)
            {
                OrderInfo = result.Data;

                string payMethod = "";
                CreateTime = Formater.GetDateTimeSection(result.Data.CreateTime);

                // The pay method text is chosen in order: the no-money bill type first, then
                // IsGuaZhang, each with a fixed label and the payment section hidden; otherwise
                // the successful payments are joined.
                if (OrderInfo.BillType == EOrderBillType.NoMoney)
                {
                    paymentDetail.Visibility = Visibility.Collapsed;
                    payMethod = "免单";
                }
                else
                {
                    if (OrderInfo.IsGuaZhang)
                    {
                        paymentDetail.Visibility = Visibility.Collapsed;
                        payMethod = "挂账";
                    }
                    else
                    {
                        paymentDetail.Visibility = Visibility.Visible;
                        foreach (var item in OrderInfo.PaymentDetails)
                        {
                            if (item.State == EPaymentState.Success)
                            {
                                // Only payments in the Success state are named. An order with none
                                // yields an empty string.
                                payMethod += item.PayWayName + "、";
                            }
                        }
                        // Drops the trailing separator: two successful payments A and B build
                        // "A、B、", and removing the last character leaves "A、B".
                        payMethod = string.IsNullOrEmpty(payMethod) ? "" : payMethod.Substring(0, payMethod.Length - 1);
                    }
                }

                PayMethod = payMethod;

                // Clearing first keeps repeated SetContent calls from stacking rows from earlier
                // orders.
                OrderStack.Children.Clear();
                foreach (var item in OrderInfo.Details)
                {
                    OrderDetailTabItem orderDetailTabItem = new OrderDetailTabItem(item);
                    OrderStack.Children.Add(orderDetailTabItem);
                }
            }
            else
            {
                MessageCenter.ShowCautionMessage("查询不到该订单信息");
                Api.NavService.NavigateToPage<OrderView>();
            }
        }

        public SaleOrderInfoModel OrderInfo
        {
            get { return (SaleOrderInfoModel)GetValue(OrderInfoProperty); }
            set { SetValue(OrderInfoProperty, value); }
        }

        public string PayMethod
        {
            get { return (string)GetValue(PayMethodProperty); }
            set { SetValue(PayMethodProperty, value); }
        }
        public string CreateTime
        {
            get { return (string)GetValue(CreateTimeProperty); }
            set { SetValue(CreateTimeProperty, value); }
        }
        private void Back_Click(object sender, RoutedEventArgs e)
        {
            Api.NavService.NavigateToPage<OrderView>();
        }

        private void PayDetail_Click(object sender, RoutedEventArgs e)
        {
            var o = Api.NavService.NavigateToPage<PayDetailView>();
            // Navigation returns the page instance, which is handed the current order after it is
            // shown.
            o.Set(OrderInfo);
        }

        private void ReturnAll_Click(object sender, RoutedEventArgs e)
        {
            // A whole-order return is refused when the integral setting's DeductionLimit is Not
            // and the order used integral deduction.
            if (Api.LoginService.AllIntegralSetting.DeductionLimit == EDeductionLimit.Not && OrderInfo.DeductionIntegral > 0)
            {
                MessageCenter.ShowCautionMessage("积分抵扣订单不允许退货");
                return;
            }
            var o = Api.NavService.NavigateToPage<OrderRefundConformView>();
            o.Set(OrderInfo.OrderAmount);
            // The confirm page calls back with true to proceed; false does nothing.
            o.returnAll_CallBack = (t) =>
             {
                 if (t)
                 {
                     var m = new SaleRefundModel()
                     { OrderType = EPaymentOrderType.Sale, OrderId = OrderInfo.Id, RefundAmount = OrderInfo.OrderAmount, OrderNo = OrderInfo.OrderNo, DeliveryAmont = OrderInfo.DeliveryAmont, RefundDeliveryAmont = OrderInfo.RefundDeliveryAmont };
                     var products = new List<OrderRefundDetailsDto>();
                     // Every line is returned at full quantity and retail price and put back into
                     // stock. If any line disallows return, a caution is shown and the callback
                     // stops before navigating, so no partial refund is built.
                     foreach (var i in OrderInfo.Details)
                     {
                         if (!i.IsAllowReturn)
                         {
                             MessageCenter.ShowCautionMessage("[" + i.ProductName + "]不允许退货");
                             return;
                         }
                         var model = new OrderRefundDetailsDto()
                         {
                             OrderDetailsId = i.Id, ProductSkuId = i.ProductSkuId, ProductName = i.ProductName, ProductSkuName = i.ProductSkuName, ReturnNum = i.TotalNum, ReturnPrice = i.RetailPrice, RefundReason = "整单退款", RefundRemark = "整单退款", RefundStockType = EOrderRefundStockType.Warehousing
                         };
                         products.Add(model);
                     }
                     m.RefundProducts = products;
                     var p = Api.NavService.NavigateToPage<OrderRefundMethodView>();
                     p.Set(m, OrderInfo.SaleType);
                     // The refund method page is set up after navigation with the refund model,
                     // the sale type and a non-delivery flag.
                     p.IsDeliverOrder = false;
                 }
             };
        }

        /// <summary>
        /// Lists the region views for the layout, header, navigation bar and this page; CurrentView
        /// supplies the main-content entry.
        /// </summary>
        public static object[] GetViews()
        {
            return new object[]
            {
                new RegionView<MainLayout>("LayoutRegion", "MainLayout"),
                new RegionView<HeadBar>("HeaderRegion","Header"),
                new RegionView<NavigationBar>("NavigationRegion","Navigation"),
                OrderDetailView.CurrentView(),
            };
        }

        public static object CurrentView()
        {
            return new RegionView<OrderDetailView>("MainContent", "OrderDetailView");
        }


        private void Print_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Queries the order again by id instead of using OrderInfo, then flags it as a
                // reprint before sending it to the printer template.
                OperateResult<SaleOrderInfoModel> result = Api.OrderService.GetSaleOrderDetail(OrderInfo.Id);
                if (result != null && result.Successed)
                {
                    result.Data.IsRePrintOrder = true;
                    IModelPropertyCollection saleProperty = new OrderPropertyCollection();
                    Api.PrinterSettingsService.Print(saleProperty, result.Data, "OrderTemplate.xml");
                }
                else
                {
                    MessageCenter.ShowCautionMessage("获取订单失败");
                    return;
                }
            }
            catch (Exception)
            {
                // Any exception from fetching or printing is reduced to a caution message, and the
                // exception itself is discarded.
                MessageCenter.ShowCautionMessage("打印失败");            
            }
        }

    }
}
