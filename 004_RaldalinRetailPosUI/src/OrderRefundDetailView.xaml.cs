/*
 * Shows one sale order's details and lets the cashier build either a partial refund from chosen
 * lines or a whole-order refund, then passes that refund to the refund-method page. SetContent
 * loads the order through the order service, fills the payment label and the list of original
 * lines, and resets the pending refund list and its total. Each original line's refund callback
 * feeds AddRefundProduct, which keeps OrderRefundDetailsDtos, RefundAmount and the rows in
 * StackNewOrder in step with each other. Submit_Click sends that pending list, while Refund_Click
 * builds its own list from every order line. Loaded and Unloaded toggle IsAlive so that the shared
 * Esc handler navigates back only while this view is on screen.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// OrderRefundDetailView.xaml 的交互逻辑
    /// </summary>
    public partial class OrderRefundDetailView : UserControl
    {

        /// <summary>
        /// Sets up lifetime hooks: Loaded re-enables Submit, which a completed partial refund
        /// disables, and marks the view live; Unloaded clears that flag.
        /// </summary>
        public OrderRefundDetailView()
        {
            InitializeComponent();

            this.Loaded += (s, e) =>
            {
                this.Submit.IsEnabled = true;
                IsAlive = true;
            };
            this.Unloaded += (s, e) =>
            {
                IsAlive = false;
            };
            
            // The Esc subscription is made on a shared event once per instance, so IsAlive is what
            // keeps a view that is not loaded from reacting; Back_Click ignores its arguments, so
            // nulls are passed.
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive)
                    return;
                Back_Click(null, null);
            };
        }
        /// <summary>
        /// True between Loaded and Unloaded; only the Esc handler reads it.
        /// </summary>
        bool IsAlive { get; set; }

        /// <summary>
        /// Loads the order by sale id and rebuilds both panels. The pending refund list, its total
        /// and the new-refund rows are cleared before the request, so even a failed lookup leaves
        /// no stale selections; the original-lines panel is cleared only when the lookup succeeds.
        /// </summary>
        public void SetContent(Int64 SaleId)
        {

            this.StackNewOrder.Children.Clear();
            OrderRefundDetailsDtos = new List<OrderRefundDetailsDto>();
            RefundAmount = decimal.Zero;
            // A null result, or one whose Successed is false, takes the else branch, which warns
            // the cashier and returns to the order list.
            var result = Api.OrderService.GetSaleOrderDetail(SaleId);
            if (result != null && result.Successed)
            {
                string payMethod = string.Empty;
                OrderInfo = result.Data;

                // The whole-order refund button is shown only for orders whose ReturnType is
                // NewAdd (nothing returned yet).
                if (OrderInfo.ReturnType == EOrderReturnState.NewAdd)
                {
                    this.Btn_Refund.Visibility = Visibility.Visible;
                }
                else
                {
                    this.Btn_Refund.Visibility = Visibility.Collapsed;
                }

                // Free and on-account bills have no payment rows to show, so the payment panel is
                // hidden and a fixed label stands in for the payment method.
                if (OrderInfo.BillType == EOrderBillType.NoMoney)
                {
                    this.paymentDetail.Visibility = Visibility.Collapsed;
                    payMethod = "免单";
                }
                else if (OrderInfo.BillType == EOrderBillType.Hang)
                {
                    this.paymentDetail.Visibility = Visibility.Collapsed;
                    payMethod = "挂账";
                }
                else
                {
                    this.paymentDetail.Visibility = Visibility.Visible;

                    // PaymentDetails is walked in order, so names appear in the same order as the
                    // payments.
                    foreach (var item in OrderInfo.PaymentDetails)
                    {
                        // Only payments in the Success state are listed as the payment method.
                        if (item.State == EPaymentState.Success)
                        {
                            // Each successful payment name is appended with a trailing list
                            // separator.
                            payMethod += $"{item.PayWayName}、";
                        }

                    }
                    // Drops the last separator: successful payments Cash and Card build
                    // "Cash、Card、", which becomes "Cash、Card"; if no payment succeeded the label
                    // stays empty.
                    payMethod = string.IsNullOrEmpty(payMethod) ? "" : payMethod.Substring(0, payMethod.Length - 1);
                }
                PayMethod = payMethod;
                CreateTime = result.Data.CreateTime.ToString();
                this.StackOldOrder.Children.Clear();
                foreach (var item in OrderInfo.Details)
                {
                    // One row per order line; its refund callback adds that line to the pending
                    // refund, so these rows are where partial refunds start.
                    OrderChangeNewEditInfoTabItem detailItem = new OrderChangeNewEditInfoTabItem(item);
                    detailItem.Refund_CallBack = new Action<SaleOrderDetailsModel>(RefundProduct =>
                    {
                        AddRefundProduct(RefundProduct);
                    });
                    this.StackOldOrder.Children.Add(detailItem);
                }
            }
            else
            {
                // Failed lookups always go back to the standard order list, whatever the machine
                // type.
                MessageCenter.ShowCautionMessage("查询不到该订单信息");
                Api.NavService.NavigateToPage<OrderView>();
            }
        }

        /// <summary>
        /// Pending partial-refund lines, at most one per OrderDetailsId; Submit_Click sends this
        /// list, and RefundAmount is kept equal to the sum over it.
        /// </summary>
        List<OrderRefundDetailsDto> OrderRefundDetailsDtos = new List<OrderRefundDetailsDto>();
        public bool IsGotoCash = false;

        /// <summary>
        /// Adds an order line to the pending refund with default values and a matching editable
        /// row. A line that is already present is ignored, so pressing refund twice on the same
        /// original row adds nothing.
        /// </summary>
        private void AddRefundProduct(SaleOrderDetailsModel saleOrderDetailsModel)
        {
            if (OrderRefundDetailsDtos.Where(o => o.OrderDetailsId == saleOrderDetailsModel.Id).Any())
            {

            }
            else
            {
                OrderRefundDetailsDto RefundDetailsDtos = new OrderRefundDetailsDto();
                RefundDetailsDtos.OrderDetailsId = saleOrderDetailsModel.Id;
                RefundDetailsDtos.ProductSkuId = saleOrderDetailsModel.ProductSkuId;
                RefundDetailsDtos.ProductName = saleOrderDetailsModel.ProductName;
                RefundDetailsDtos.ProductSkuName = saleOrderDetailsModel.ProductSkuName;
                // Defaults to the quantity not yet refunded: TotalNum 5 with RefundNum 2 gives
                // ReturnNum 3, and at a BetweenThePrice of 10 this line adds 30 to RefundAmount.
                RefundDetailsDtos.ReturnNum = saleOrderDetailsModel.TotalNum - saleOrderDetailsModel.RefundNum;
                RefundDetailsDtos.ReturnPrice = saleOrderDetailsModel.BetweenThePrice;
                // Default reason, remark and stock handling; the row's save callback can replace
                // the whole entry with edited values.
                RefundDetailsDtos.RefundReason = "七天无理由退货";
                RefundDetailsDtos.RefundRemark = "";
                RefundDetailsDtos.RefundStockType = EOrderRefundStockType.Warehousing;
                OrderRefundDetailsDtos.Add(RefundDetailsDtos);

                OrderRefundNewDetailTabItem detailItem = new OrderRefundNewDetailTabItem(saleOrderDetailsModel);
                // Save replaces the entry with the row's edited copy, matched by OrderDetailsId.
                // The copy is appended, so list order follows the latest save, and the total is
                // then recomputed from all entries.
                detailItem.Save_CallBack = new Action<OrderRefundDetailsDto>(o =>
                {
                    var odlItem = OrderRefundDetailsDtos.Where(p => p.OrderDetailsId == o.OrderDetailsId).FirstOrDefault();
                    // List.Remove returns false when nothing matched, and the edited copy is still
                    // added.
                    OrderRefundDetailsDtos.Remove(odlItem);
                    OrderRefundDetailsDtos.Add(o);
                    RefundAmount = OrderRefundDetailsDtos.Sum(p => p.ReturnNum * p.ReturnPrice);
                });
                // Delete removes both the entry and its row and recomputes the total; after that,
                // the same line can be added again from the original list.
                detailItem.Delete_CallBack = new Action<OrderRefundDetailsDto>(o =>
                {
                    var odlItem = OrderRefundDetailsDtos.Where(p => p.OrderDetailsId == o.OrderDetailsId).FirstOrDefault();
                    OrderRefundDetailsDtos.Remove(odlItem);
                    StackNewOrder.Children.Remove(detailItem);
                    RefundAmount = OrderRefundDetailsDtos.Sum(p => p.ReturnNum * p.ReturnPrice);
                });
                this.StackNewOrder.Children.Add(detailItem);
                // Recomputed from the whole list rather than adjusted, so the add, save and delete
                // paths cannot drift apart.
                RefundAmount = OrderRefundDetailsDtos.Sum(p => p.ReturnNum * p.ReturnPrice);
            }
        }
        /// <summary>
        /// Order loaded by SetContent; Back_Click, PayDetail_Click, Refund_Click and Submit_Click
        /// all read it, so each expects a successful load first.
        /// </summary>
        public SaleOrderInfoModel OrderInfo
        {
            get { return (SaleOrderInfoModel)GetValue(OrderInfoProperty); }
            set { SetValue(OrderInfoProperty, value); }
        }
        /// <summary>
        /// Registered with a null default, so OrderInfo stays null until SetContent succeeds.
        /// </summary>
        public static DependencyProperty OrderInfoProperty =
            DependencyProperty.Register("OrderInfo", typeof(SaleOrderInfoModel), typeof(OrderRefundDetailView), new PropertyMetadata(null));

        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderId
        {
            // Like the other string properties that follow, the default is placeholder label text
            // shown until a real value is assigned; of these, SetContent assigns only CreateTime
            // and PayMethod.
            get { return (string)GetValue(OrderIdProperty); }
            set { SetValue(OrderIdProperty, value); }
        }
        public static DependencyProperty OrderIdProperty =
            DependencyProperty.Register("OrderId", typeof(string), typeof(OrderRefundDetailView), new PropertyMetadata("订单号"));

        /// <summary>
        /// 下单时间
        /// </summary>
        public string CreateTime
        {
            get { return (string)GetValue(CreateTimeProperty); }
            set { SetValue(CreateTimeProperty, value); }
        }
        public static DependencyProperty CreateTimeProperty =
            DependencyProperty.Register("CreateTime", typeof(string), typeof(OrderRefundDetailView), new PropertyMetadata("创建时间"));

        /// <summary>
        /// 是否是门店单
        /// </summary>
        public bool IsShopOrder
        {
            get { return (bool)GetValue(IsShopOrderProperty); }
            set { SetValue(IsShopOrderProperty, value); }
        }
        public static DependencyProperty IsShopOrderProperty =
            DependencyProperty.Register("IsShopOrder", typeof(bool), typeof(OrderRefundDetailView), new PropertyMetadata(true));

        /// <summary>
        /// 会员姓名
        /// </summary>
        public string MemberName
        {
            get { return (string)GetValue(MemberNameProperty); }
            set { SetValue(MemberNameProperty, value); }
        }
        public static DependencyProperty MemberNameProperty =
            DependencyProperty.Register("MemberName", typeof(string), typeof(OrderRefundDetailView), new PropertyMetadata("MemberName"));

        /// <summary>
        /// 会员编号
        /// </summary>
        public string MemberId
        {
            get { return (string)GetValue(MemberIdProperty); }
            set { SetValue(MemberIdProperty, value); }
        }
        public static DependencyProperty MemberIdProperty =
            DependencyProperty.Register("MemberId", typeof(string), typeof(OrderRefundDetailView), new PropertyMetadata("会员号"));

        /// <summary>
        /// 订单状态
        /// </summary>
        public string Status
        {
            get { return (string)GetValue(StatusProperty); }
            set { SetValue(StatusProperty, value); }
        }
        public static DependencyProperty StatusProperty =
            DependencyProperty.Register("Status", typeof(string), typeof(OrderRefundDetailView), new PropertyMetadata("状态"));

        /// <summary>
        /// 商品总额
        /// </summary>
        public string TotalAmount
        {
            get { return (string)GetValue(TotalAmountProperty); }
            set { SetValue(TotalAmountProperty, value); }
        }
        public static DependencyProperty TotalAmountProperty =
            DependencyProperty.Register("TotalAmount", typeof(string), typeof(OrderRefundDetailView), new PropertyMetadata("商品总额"));

        /// <summary>
        /// 优惠金额
        /// </summary>
        public string Discount
        {
            get { return (string)GetValue(DiscountProperty); }
            set { SetValue(DiscountProperty, value); }
        }
        public static DependencyProperty DiscountProperty =
            DependencyProperty.Register("Discount", typeof(string), typeof(OrderRefundDetailView), new PropertyMetadata("优惠小计"));

        /// <summary>
        /// 收款金额
        /// </summary>
        public string CashAmount
        {
            get { return (string)GetValue(CashAmountProperty); }
            set { SetValue(CashAmountProperty, value); }
        }
        public static DependencyProperty CashAmountProperty =
            DependencyProperty.Register("CashAmount", typeof(string), typeof(OrderRefundDetailView), new PropertyMetadata("收款金额"));

        /// <summary>
        /// 实付金额
        /// </summary>
        public string PayAmount
        {
            get { return (string)GetValue(PayAmountProperty); }
            set { SetValue(PayAmountProperty, value); }
        }
        public static DependencyProperty PayAmountProperty =
            DependencyProperty.Register("PayAmount", typeof(string), typeof(OrderRefundDetailView), new PropertyMetadata("实收金额"));

        /// <summary>
        /// 抹去金额
        /// </summary>
        public string SubZero
        {
            get { return (string)GetValue(SubZeroProperty); }
            set { SetValue(SubZeroProperty, value); }
        }
        public static DependencyProperty SubZeroProperty =
            DependencyProperty.Register("SubZero", typeof(string), typeof(OrderRefundDetailView), new PropertyMetadata("抹零金额"));

        /// <summary>
        /// 应付金额
        /// </summary>
        public string PurchaseAmount
        {
            get { return (string)GetValue(PurchaseAmountProperty); }
            set { SetValue(PurchaseAmountProperty, value); }
        }
        public static DependencyProperty PurchaseAmountProperty =
            DependencyProperty.Register("PurchaseAmount", typeof(string), typeof(OrderRefundDetailView), new PropertyMetadata("应付金额"));

        /// <summary>
        /// 找零金额
        /// </summary>
        public string OddChange
        {
            get { return (string)GetValue(OddChangeProperty); }
            set { SetValue(OddChangeProperty, value); }
        }
        public static DependencyProperty OddChangeProperty =
            DependencyProperty.Register("OddChange", typeof(string), typeof(OrderRefundDetailView), new PropertyMetadata("找零金额"));

        /// <summary>
        /// 付款方式
        /// </summary>
        public string PayMethod
        {
            get { return (string)GetValue(PayMethodProperty); }
            set { SetValue(PayMethodProperty, value); }
        }
        public static DependencyProperty PayMethodProperty =
            DependencyProperty.Register("PayMethod", typeof(string), typeof(OrderRefundDetailView), new PropertyMetadata("付款方式"));

        /// <summary>
        /// 配送方式
        /// </summary>
        public string DelieveMethod
        {
            get { return (string)GetValue(DelieveMethodProperty); }
            set { SetValue(DelieveMethodProperty, value); }
        }
        public static DependencyProperty DelieveMethodProperty =
            DependencyProperty.Register("DelieveMethod", typeof(string), typeof(OrderRefundDetailView), new PropertyMetadata("配送方式"));

        /// <summary>
        /// 运输费用
        /// </summary>
        public string DelieveFee
        {
            get { return (string)GetValue(DelieveFeeProperty); }
            set { SetValue(DelieveFeeProperty, value); }
        }
        public static DependencyProperty DelieveFeeProperty =
            DependencyProperty.Register("DelieveFee", typeof(string), typeof(OrderRefundDetailView), new PropertyMetadata("运费"));

        /// <summary>
        /// 期望送达时间
        /// </summary>
        public string ExpectDelieveDate
        {
            get { return (string)GetValue(ExpectDelieveDateProperty); }
            set { SetValue(ExpectDelieveDateProperty, value); }
        }
        public static DependencyProperty ExpectDelieveDateProperty =
            DependencyProperty.Register("ExpectDelieveDate", typeof(string), typeof(OrderRefundDetailView), new PropertyMetadata("期望送货日期"));

        /// <summary>
        /// 物流单号
        /// </summary>
        public string DelieveId
        {
            get { return (string)GetValue(DelieveIdProperty); }
            set { SetValue(DelieveIdProperty, value); }
        }
        public static DependencyProperty DelieveIdProperty =
            DependencyProperty.Register("DelieveId", typeof(string), typeof(OrderRefundDetailView), new PropertyMetadata("快递单号"));

        /// <summary>
        /// 配送公司
        /// </summary>
        public string Deliever
        {
            get { return (string)GetValue(DelieverProperty); }
            set { SetValue(DelieverProperty, value); }
        }
        public static DependencyProperty DelieverProperty =
            DependencyProperty.Register("Deliever", typeof(string), typeof(OrderRefundDetailView), new PropertyMetadata("物流名称"));

        /// <summary>
        /// 发票类型
        /// </summary>
        public string InvoiceType
        {
            get { return (string)GetValue(InvoiceTypeProperty); }
            set { SetValue(InvoiceTypeProperty, value); }
        }
        public static DependencyProperty InvoiceTypeProperty =
            DependencyProperty.Register("InvoiceType", typeof(string), typeof(OrderRefundDetailView), new PropertyMetadata("发票类型"));

        /// <summary>
        /// 发票抬头
        /// </summary>
        public string InvoiceTitle
        {
            get { return (string)GetValue(InvoiceTitleProperty); }
            set { SetValue(InvoiceTitleProperty, value); }
        }
        public static DependencyProperty InvoiceTitleProperty =
            DependencyProperty.Register("InvoiceTitle", typeof(string), typeof(OrderRefundDetailView), new PropertyMetadata("发票类型"));

        /// <summary>
        /// 发票内容
        /// </summary>
        public string InvoiceContent
        {
            get { return (string)GetValue(InvoiceContentProperty); }
            set { SetValue(InvoiceContentProperty, value); }
        }
        public static DependencyProperty InvoiceContentProperty =
            DependencyProperty.Register("InvoiceContent", typeof(string), typeof(OrderRefundDetailView), new PropertyMetadata("发票内容"));

        /// <summary>
        /// 收银员
        /// </summary>
        public string CashierName
        {
            get { return (string)GetValue(CashierNameProperty); }
            set { SetValue(CashierNameProperty, value); }
        }
        public static DependencyProperty CashierNameProperty =
            DependencyProperty.Register("CashierName", typeof(string), typeof(OrderRefundDetailView), new PropertyMetadata("收银员"));

        public string SalesName
        {
            get { return (string)GetValue(SalesNameProperty); }
            set { SetValue(SalesNameProperty, value); }
        }
        public static DependencyProperty SalesNameProperty =
            DependencyProperty.Register("SalesName", typeof(string), typeof(OrderRefundDetailView), new PropertyMetadata("收银员"));
        /// <summary>
        /// 本次积分
        /// </summary>
        public string ReturnScore
        {
            get { return (string)GetValue(ReturnScoreProperty); }
            set { SetValue(ReturnScoreProperty, value); }
        }
        public static DependencyProperty ReturnScoreProperty =
            DependencyProperty.Register("ReturnScore", typeof(string), typeof(OrderRefundDetailView), new PropertyMetadata("收银员"));
        /// <summary>
        /// 优惠券
        /// </summary>
        public string Voucher
        {
            get { return (string)GetValue(VoucherProperty); }
            set { SetValue(VoucherProperty, value); }
        }
        public static DependencyProperty VoucherProperty =
            DependencyProperty.Register("Voucher", typeof(string), typeof(OrderRefundDetailView), new PropertyMetadata("优惠券"));
        /// <summary>
        /// 商品总数
        /// </summary>
        public string GoodCount
        {
            get { return (string)GetValue(GoodCountProperty); }
            set { SetValue(GoodCountProperty, value); }
        }
        public static DependencyProperty GoodCountProperty =
            DependencyProperty.Register("GoodCount", typeof(string), typeof(OrderRefundDetailView), new PropertyMetadata("商品数量"));

        /// <summary>
        /// Decimal total of the pending partial-refund lines, each contributing ReturnNum times
        /// ReturnPrice.
        /// </summary>
        public decimal RefundAmount
        {
            get { return (decimal)GetValue(RefundAmountProperty); }
            set { SetValue(RefundAmountProperty, value); }
        }

        /// <summary>
        /// Starts at zero, is reset to zero by SetContent, and otherwise changes only through the add, save and delete paths.
        /// </summary>
        public static DependencyProperty RefundAmountProperty =
            DependencyProperty.Register("RefundAmount", typeof(decimal), typeof(OrderRefundDetailView), new PropertyMetadata(decimal.Zero));




        /// <summary>
        /// Also runs for Esc with null arguments; it reads OrderInfo to pick which list page to
        /// return to.
        /// </summary>
        private void Back_Click(object sender, RoutedEventArgs e)
        {
            // SmallApp machine orders return to the mini order list; all others go to the standard
            // order list.
            if (this.OrderInfo.MachineType == EMachineType.SmallApp)
            {
                Api.NavService.NavigateToPage<OrderMiniView>();
            }
            else
            {
                Api.NavService.NavigateToPage<OrderView>();
            }

        }

        /// <summary>
        /// Opens the payment detail page and hands it the loaded order.
        /// </summary>
        private void PayDetail_Click(object sender, RoutedEventArgs e)
        {
            var viewItem = Api.NavService.NavigateToPage<PayDetailView>();
            viewItem.Set(this.OrderInfo);
        }

        /// <summary>
        /// Whole-order refund: after the points check, asks for confirmation showing the order
        /// amount, and on confirmation builds a refund covering every line and moves to the
        /// refund-method page.
        /// </summary>
        private void Refund_Click(object sender, RoutedEventArgs e)
        {
            // Whole-order refund is refused only when points deduction is set to Not and this
            // order used points.
            if (Api.LoginService.AllIntegralSetting.DeductionLimit == EDeductionLimit.Not && OrderInfo.DeductionIntegral > 0)
            {
                MessageCenter.ShowCautionMessage("积分抵扣订单不允许退货");
                return;
            }
            else
            {
                // The confirmation page shows the order amount, and its callback receives the
                // cashier's choice.
                var viewItem = Api.NavService.NavigateToPage<OrderRefundConformView>();
                viewItem.Set(OrderInfo.OrderAmount);
                viewItem.returnAll_CallBack = new Action<bool>((o) =>
                {
                    // Nothing happens when the confirmation callback passes false.
                    if (o)
                    {
                        SaleRefundModel dto = new SaleRefundModel();
                        dto.OrderType = EPaymentOrderType.Sale;
                        dto.OrderId = OrderInfo.Id;
                        // The amount is the order's total, set independently of the line list
                        // built below.
                        dto.RefundAmount = OrderInfo.OrderAmount;
                        dto.OrderNo = OrderInfo.OrderNo;
                        dto.DeliveryAmont = OrderInfo.DeliveryAmont;
                        dto.RefundDeliveryAmont = OrderInfo.RefundDeliveryAmont;

                        List<OrderRefundDetailsDto> refundDtos = new List<OrderRefundDetailsDto>();
                        foreach (var item in OrderInfo.Details)
                        {
                            // A single line that does not allow returns aborts the whole refund
                            // before any navigation, so no refund with some lines left out is
                            // sent.
                            if (!item.IsAllowReturn)
                            {
                                MessageCenter.ShowCautionMessage($@"商品[{item.ProductName}]不允许退货");
                                return;
                            }
                            OrderRefundDetailsDto detailsDto = new OrderRefundDetailsDto();
                            detailsDto.OrderDetailsId = item.Id;
                            detailsDto.ProductSkuId = item.ProductSkuId;
                            detailsDto.ProductName = item.ProductName;
                            detailsDto.ProductSkuName = item.ProductSkuName;
                            // Each line returns its full TotalNum at RetailPrice, whereas the
                            // partial path uses the remaining quantity and BetweenThePrice.
                            detailsDto.ReturnNum = item.TotalNum;
                            detailsDto.ReturnPrice = item.RetailPrice;
                            detailsDto.RefundReason = "整单退款";
                            detailsDto.RefundRemark = "整单退款";
                            detailsDto.RefundStockType = EOrderRefundStockType.Warehousing;
                            refundDtos.Add(detailsDto);
                        }
                        dto.RefundProducts = refundDtos;
                        var viewItemMount = Api.NavService.NavigateToPage<OrderRefundMethodView>();
                        viewItemMount.Set(dto, OrderInfo.SaleType);

                        // The refund is treated as a delivery order only when it came from a SmallApp
                        // machine and was delivered.
                        viewItemMount.IsDeliverOrder = OrderInfo.MachineType == EMachineType.SmallApp && OrderInfo.DeliveryMethod == EOrderDeliveryType.Delivery;
                    }
                });
            }
        }

        /// <summary>
        /// Partial refund: sends the pending lines, with RefundAmount as the amount, together with
        /// the order's delivery amounts, to the refund-method page.
        /// </summary>
        private void Submit_Click(object sender, RoutedEventArgs e)
        {
            SaleRefundModel dto = new SaleRefundModel();
            dto.OrderType = EPaymentOrderType.Sale;
            dto.OrderId = OrderInfo.Id;
            dto.RefundAmount = RefundAmount;
            dto.OrderNo = OrderInfo.OrderNo;
            // The pending list as built by the add, save and delete callbacks.
            dto.RefundProducts = OrderRefundDetailsDtos;
            dto.DeliveryAmont = OrderInfo.DeliveryAmont;
            dto.RefundDeliveryAmont = OrderInfo.RefundDeliveryAmont;

            var viewItem = Api.NavService.NavigateToPage<OrderRefundMethodView>();
            viewItem.Set(dto, OrderInfo.SaleType);

            // Same delivery-order rule as the whole-order path.
            viewItem.IsDeliverOrder = OrderInfo.MachineType == EMachineType.SmallApp && OrderInfo.DeliveryMethod == EOrderDeliveryType.Delivery;
            // When that page reports back, the whole-order button is hidden and Submit is
            // disabled, whatever the flag, so the same selection is not submitted again; Loaded
            // re-enables Submit when the view is shown again.
            viewItem.refund_CallBack = new Action<bool>((o) =>
            {
                this.Btn_Refund.Visibility = Visibility.Collapsed;
                this.Submit.IsEnabled = false;
            });
        }

        /// <summary>
        /// Region layout for navigating to this page: the main layout, header and navigation bar,
        /// plus this view as the main content.
        /// </summary>
        public static object[] GetViews()
        {
            return new object[] {
                  new RegionView<MainLayout>("LayoutRegion", "MainLayout"),
                  new RegionView<HeadBar>("HeaderRegion", "Header"),
                  new RegionView<NavigationBar>("NavigationRegion", "Navigation"),
                  CurrentView()
            };
        }

        public static object CurrentView()
        {
            // Places this view in the MainContent region under its own name.
            return new RegionView<OrderRefundDetailView>("MainContent", "OrderRefundDetailView");
        }
    }
}
