/*
 * Renders one sale order as a list row. The model constructor copies fields of a
 * SaleOrderInfoModel into dependency properties that the XAML binds to, and adds up to five
 * product thumbnails. The row's buttons then act on that order through the shared Api services:
 * they open the detail, refund or change pages through NavService, reprint a freshly fetched copy,
 * or cancel the order after a confirmation. OrderInfo is the state these handlers share. The
 * refund, print and cancel handlers dereference it, so they rely on the row having been built with
 * the model constructor.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using Raldalin.RetailPos.Style;

namespace Raldalin.RetailPos.UI
{
    public partial class OrderListItem : UserControl, IComponentConnector
    {
        /// <summary>
        /// Each property is registered with a default whose runtime type matches the declared type
        /// (null, 0L, 0m or a string). WPF rejects a mismatched default at registration, and the
        /// getters' unboxing casts such as (long) and (decimal) need exactly that boxed type.
        /// </summary>
        public static DependencyProperty OrderInfoProperty = DependencyProperty.Register("OrderInfo", typeof(SaleOrderInfoModel), typeof(OrderListItem), new PropertyMetadata(null));

        /// <summary>
        /// The default is 0L rather than 0 because a boxed int would not match typeof(long).
        /// </summary>
        public static DependencyProperty OrderIdProperty = DependencyProperty.Register("OrderId", typeof(long), typeof(OrderListItem), new PropertyMetadata(0L));

        /// <summary>
        /// The string properties start with fixed placeholder texts, so a row made with the
        /// parameterless constructor still shows labels. The model constructor overwrites every one
        /// of them.
        /// </summary>
        public static DependencyProperty OrderNoProperty = DependencyProperty.Register("OrderNo", typeof(string), typeof(OrderListItem), new PropertyMetadata("订单号"));

        public static DependencyProperty CreateTimeProperty = DependencyProperty.Register("CreateTime", typeof(string), typeof(OrderListItem), new PropertyMetadata("创建时间"));

        public static DependencyProperty CashierNameProperty = DependencyProperty.Register("CashierName", typeof(string), typeof(OrderListItem), new PropertyMetadata("收银员"));

        public static DependencyProperty SalesNameProperty = DependencyProperty.Register("SalesName", typeof(string), typeof(OrderListItem), new PropertyMetadata("导购员"));

        public static DependencyProperty GoodCountProperty = DependencyProperty.Register("GoodCount", typeof(decimal), typeof(OrderListItem), new PropertyMetadata(0m));

        public static DependencyProperty MemberNameProperty = DependencyProperty.Register("MemberName", typeof(string), typeof(OrderListItem), new PropertyMetadata(""));

        public static DependencyProperty GiftScoreProperty = DependencyProperty.Register("GiftScore", typeof(decimal), typeof(OrderListItem), new PropertyMetadata(0m));

        public static DependencyProperty ReturnScoreProperty = DependencyProperty.Register("ReturnScore", typeof(decimal), typeof(OrderListItem), new PropertyMetadata(0m));

        public static DependencyProperty DeductScoreProperty = DependencyProperty.Register("DeductScore", typeof(decimal), typeof(OrderListItem), new PropertyMetadata(0m));

        public static DependencyProperty PurchaseAmountProperty = DependencyProperty.Register("PurchaseAmount", typeof(decimal), typeof(OrderListItem), new PropertyMetadata(0m));

        public static DependencyProperty PayAmountProperty = DependencyProperty.Register("PayAmount", typeof(decimal), typeof(OrderListItem), new PropertyMetadata(0m));

        public static DependencyProperty SubZeroProperty = DependencyProperty.Register("SubZero", typeof(decimal), typeof(OrderListItem), new PropertyMetadata(0m));

        public static DependencyProperty DiscountAmountProperty = DependencyProperty.Register("DiscountAmount", typeof(decimal), typeof(OrderListItem), new PropertyMetadata(0m));

        public static DependencyProperty UnpayAmountProperty = DependencyProperty.Register("UnpayAmount", typeof(decimal), typeof(OrderListItem), new PropertyMetadata(0m));

        public static DependencyProperty StatusProperty = DependencyProperty.Register("Status", typeof(string), typeof(OrderListItem), new PropertyMetadata(""));

        /// <summary>
        /// InitializeComponent loads the XAML and connects named elements such as StackImage. The
        /// model constructor chains here through this(), so those elements exist before it uses
        /// them.
        /// </summary>
        public OrderListItem()
        {
            InitializeComponent();
        }

        public OrderListItem(SaleOrderInfoModel saleOrder)
            : this()
        {

        // Values are copied once, so later changes to the model are not reflected in these
        // properties. A null saleOrder passes this assignment but throws NullReferenceException on
        // the next line.
        OrderInfo = saleOrder;
        OrderId = saleOrder.Id;
        OrderNo = saleOrder.OrderNo;
        CashierName = saleOrder.CashierName;
        SalesName = saleOrder.GuiderName;
        GoodCount = saleOrder.ProductTotalNum;
        GiftScore = saleOrder.GiveIntegralTotal;
        DeductScore = saleOrder.DeductionIntegral;
        PayAmount = saleOrder.PaymentAmount;
        PurchaseAmount = saleOrder.TotalAmount;
        SubZero = saleOrder.WipeZeroAmount;
        DiscountAmount = saleOrder.TotalDeductionAmount;
        UnpayAmount = saleOrder.SurplusAmount;
        Status = saleOrder.StateName;
        // CreateTime is stored as a display string from Formater.GetDateTimeSection, not as a date
        // value.
        CreateTime = Formater.GetDateTimeSection(saleOrder.CreateTime);
        // When BuyerName is non-empty, the member text is set to the buyer's mobile phone rather
        // than the name. A null or empty BuyerName gives the fixed fallback text.
        MemberName = !string.IsNullOrEmpty(saleOrder.BuyerName) ? saleOrder.BuyerMobilePhone : "散客";
        // Adds one 64x64 thumbnail per detail line, each with a left margin of 10, and stops once
        // the panel holds five children; with eight detail lines, only the first five images load.
        // The return ends the whole constructor, which leaves nothing undone only because nothing
        // follows the loop. A null Details collection throws here.
        foreach (var item in saleOrder.Details)
        {
            StackImage.Children.Add(new Image() { Width = 64, Height = 64, Margin = new Thickness(10,0,0,0), Source = ImageHelper.GetRemoteImage(item.ImageHttpUrl) });
            if (StackImage.Children.Count >= 5) return;
        }
        }

        /// <summary>
        /// Holds the full model the handlers read from. Refund, Print and Cancel use OrderInfo.Id,
        /// while Detail uses the separately copied OrderId.
        /// </summary>
        public SaleOrderInfoModel OrderInfo
        {
            get { return (SaleOrderInfoModel)GetValue(OrderInfoProperty); }
            set { SetValue(OrderInfoProperty, value); }
        }

        public long OrderId
        {
            get { return (long)GetValue(OrderIdProperty); }
            set { SetValue(OrderIdProperty, value); }
        }

        public string OrderNo
        {
            get { return (string)GetValue(OrderNoProperty); }
            set { SetValue(OrderNoProperty, value); }
        }

        public string CreateTime
        {
            get { return (string)GetValue(CreateTimeProperty); }
            set { SetValue(CreateTimeProperty, value); }
        }

        public string CashierName
        {
            get { return (string)GetValue(CashierNameProperty); }
            set { SetValue(CashierNameProperty, value); }
        }

        public string SalesName
        {
            get { return (string)GetValue(SalesNameProperty); }
            set { SetValue(SalesNameProperty, value); }
        }

        public decimal GoodCount
        {
            get { return (decimal)GetValue(GoodCountProperty); }
            set { SetValue(GoodCountProperty, value); }
        }

        public string MemberName
        {
            get { return (string)GetValue(MemberNameProperty); }
            set { SetValue(MemberNameProperty, value); }
        }

        public decimal GiftScore
        {
            get { return (decimal)GetValue(GiftScoreProperty); }
            set { SetValue(GiftScoreProperty, value); }
        }

        public decimal DeductScore
        {
            get { return (decimal)GetValue(DeductScoreProperty); }
            set { SetValue(DeductScoreProperty, value); }
        }

        public decimal PurchaseAmount
        {
            get { return (decimal)GetValue(PurchaseAmountProperty); }
            set { SetValue(PurchaseAmountProperty, value); }
        }

        public decimal PayAmount
        {
            get { return (decimal)GetValue(PayAmountProperty); }
            set { SetValue(PayAmountProperty, value); }
        }

        public decimal SubZero
        {
            get { return (decimal)GetValue(SubZeroProperty); }
            set { SetValue(SubZeroProperty, value); }
        }

        public decimal DiscountAmount
        {
            get { return (decimal)GetValue(DiscountAmountProperty); }
            set { SetValue(DiscountAmountProperty, value); }
        }

        public decimal UnpayAmount
        {
            get { return (decimal)GetValue(UnpayAmountProperty); }
            set { SetValue(UnpayAmountProperty, value); }
        }

        public string Status
        {
            get { return (string)GetValue(StatusProperty); }
            set { SetValue(StatusProperty, value); }
        }

        /// <summary>
        /// Passes OrderId, not OrderInfo.Id, to the page instance that NavigateToPage returns, so
        /// the page receives its content only after navigation.
        /// </summary>
        private void Detail_Click(object sender, RoutedEventArgs e)
        {
            var orderDetail = Api.NavService.NavigateToPage<OrderDetailView>();
            orderDetail.SetContent(OrderId);
        }

        private void Refund_Click(object sender, RoutedEventArgs e)
        {
            // Checks run in order. First, an order that deducted points is refused, but only while
            // the deduction limit is Not. Then an order flagged IsGuaZhang is refused. The
            // refund page opens only when neither applies.
            if (Api.LoginService.AllIntegralSetting.DeductionLimit == EDeductionLimit.Not && OrderInfo.DeductionIntegral > 0)
            {
                MessageCenter.ShowCautionMessage("积分抵扣订单不允许退货");
            }
            else if (OrderInfo.IsGuaZhang)
            {
                MessageCenter.ShowCautionMessage("挂账订单不允许退货");
            }
            else
            {
                // Reached only when both checks above pass. The refund page receives OrderInfo.Id
                // after it has been navigated to.
                var orderDetail = Api.NavService.NavigateToPage<OrderRefundDetailView>();
                orderDetail.SetContent(OrderInfo.Id);
            }
        }

        private void Change_Click(object sender, RoutedEventArgs e)
        {
            // No order id is handed to the change page, so it gets no content from this row.
            var orderChange = Api.NavService.NavigateToPage<OrderChangeDetailView>();
        }

        /// <summary>
        /// Reprints from a fresh fetch of the order by id rather than from OrderInfo. The fetched
        /// model is marked IsRePrintOrder before it goes to the printer service with an empty
        /// OrderPropertyCollection and the OrderTemplate.xml template.
        /// </summary>
        private void Print_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var result = Api.OrderService.GetSaleOrderDetail(OrderInfo.Id);
                // A null result and an unsuccessful one are treated alike: a message is shown and
                // nothing is printed.
                if (result != null && result.Successed)
                {
                    result.Data.IsRePrintOrder = true;
                    var arg = new OrderPropertyCollection();
                    Api.PrinterSettingsService.Print(arg, result.Data, "OrderTemplate.xml");
                }
                else
                {
                    MessageCenter.ShowCautionMessage("获取订单失败");
                    return;
                }
            }
            catch (Exception exception)
            {
                // Any exception from the fetch or the print call lands here and is reported with
                // one generic message; it is neither shown in detail nor rethrown.
                MessageCenter.ShowCautionMessage("打印失败");
            }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // The result is compared with true, so the cancel request is sent only on an explicit
            // confirmation; false or null leaves the order untouched.
            if (MessageCenter.ShowMessage(NoticeDatas.TipBeforeCancelOrder) == true)
            {
                var cancel = new MiniAppOrderCancelRequestModel();
                cancel.Id = OrderInfo.Id;
                var cancelResult = Api.OrderService.MiniAppOrderCancel(cancel);
                if (cancelResult != null && cancelResult.Successed)
                {
                    MessageCenter.ShowCautionMessage("取消成功");
                    // Only a successful cancel navigates to OrderView; a failure keeps the current
                    // page and shows a message.
                    Api.NavService.NavigateToPage<OrderView>();
                }
                else
                {
                    MessageCenter.ShowCautionMessage("取消失败");
                }
            }
        }
    }
}
