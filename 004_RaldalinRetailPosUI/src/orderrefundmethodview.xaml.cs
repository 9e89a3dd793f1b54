/*
 * A refund-method panel quotes and submits a refund for a SaleRefundModel. Set stores the model
 * and sale type, then runs a calculation-only refund to fill Qty and RefundAmount. It then loads
 * the per-payment-way split into StackDetail. The method combo box and the delivery-fee checkbox
 * rerun parts of that chain. Enter submits the real refund. A pending-audit result hands the id to
 * RefundQueryView. Any other successful result prints on Complete, reports through
 * refund_CallBack, clears RefundInfo and opens OrderView in refund mode. The
 * ErpEventCenter.RefundQueryHandler subscription runs the same completion steps for a refund id
 * passed as the event sender. isRunning blocks a second concurrent submit, and IsAlive gates Esc.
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
    /// 订单退款方式界面
    /// </summary>
    public partial class OrderRefundMethodView : UserControl
    {
        /// <summary>
        /// Invoked with true once a refund reaches Complete, even when printing the receipt fails,
        /// and with false on a failed or rejected refund. It is not invoked when the refund goes to
        /// audit.
        /// </summary>
        internal Action<bool> refund_CallBack;
        #region 构造
        /// <summary>
        /// isRunning is set when Enter_Click starts a submit. It is cleared on Loaded, on the audit
        /// branch and before the final navigation.
        /// </summary>
        bool isRunning = false;
        /// <summary>
        /// RefundType follows CbMethod: index 0 gives Cash and any other index gives OriginalRoad.
        /// It is sent with both the split query and the final refund.
        /// </summary>
        public EOrderRefundType RefundType = EOrderRefundType.Cash;
        /// <summary>
        /// SaleType picks the OrderView menu after a refund: Retail gives MenuType 2, and every
        /// other sale type gives 4.
        /// </summary>
        public EOrderSaleType SaleType = EOrderSaleType.Retail;
        public OrderRefundMethodView()
        {
            InitializeComponent();

            // Each load clears the submit guard and unchecks the delivery fee. Set also unchecks
            // it, so the fee is never refunded unless chosen again.
            Loaded += (s, e) =>
            {
                isRunning = false;
                IsAlive = true;
                IsRefundDeliverFee = false;

            };
            Unloaded += (s, e) =>
            {
                IsAlive = false;
            };

            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive) return;
                Cancel_Click(null, null);
            };

            // The sender is unboxed with (long)s as the refund order id, so it must be a boxed
            // long or the cast throws. Unlike the Esc handler, this handler has no IsAlive check.
            ErpEventCenter.RefundQueryHandler += (s, e) =>
            {
                var result = Api.OrderService.RefundQuery(null, (long)s);
                if (result != null && result.Successed)
                {
                    // Failure reports false but does not return. The Complete check is then false,
                    // and the shared navigation below still runs.
                    if (result.Data.State == EOrderState.Failure)//退款失败？
                    {
                        MessageCenter.ShowCautionMessage(result.Data.Remark);
                        refund_CallBack?.Invoke(false);
                    }
                    // Only a Complete state prints the receipt. Failure, and any other state,
                    // still falls through to the navigation below.
                    if (result.Data.State == EOrderState.Complete)//退款成功
                    {
                        // The finally block reports true even if printing throws. The catch's
                        // return then skips the reset and navigation below, leaving this view in
                        // place.
                        try
                        {
                            // Invoke is synchronous, so detail fetch, printing and the success
                            // message finish before the handler goes on to navigate. If the order
                            // detail cannot be loaded, a caution is shown and "退款成功" is still
                            // shown after it.
                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                Dispatcher.Invoke(new Action(() =>
                                {
                                    var data = Api.OrderService.GetSaleOrderDetail(result.Data.Id);
                                    if (data != null && data.Successed)
                                    {
                                        var propertys = new OrderPropertyCollection();
                                        Api.PrinterSettingsService.Print(propertys, data.Data, "ChangeAndRefundOrderTemplate.xml");
                                    }
                                    else
                                    {
                                        MessageCenter.ShowCautionMessage("退款成功，打印失败（获取订单失败）");
                                    }
                                    MessageCenter.ShowSucceedMessage("退款成功");
                                }));
                            }));
                        }
                        catch (Exception ex)
                        {
                            MessageCenter.ShowCautionMessage("退款成功，打印失败");
                            return;
                        }
                        finally
                        {
                            refund_CallBack?.Invoke(true);
                        }
                    }
                    // Success paths other than a thrown print end here. RefundInfo is dropped, the
                    // pay content is emptied and OrderView opens on refunds.
                    RefundInfo = null;
                    NavService.NavigateToPage<PayNullView>();
                    isRunning = false;
                    var orderView = NavService.NavigateToPage<OrderView>();
                    orderView.OrderType = EOrderType.Refund;
                    orderView.MenuType = SaleType == EOrderSaleType.Retail ? 2 : 4;
                }
                else
                {
                    // A null or unsuccessful query result takes this branch. The caution shows
                    // result?.Message, which is null when there was no result, and the callback
                    // gets false.
                    RefundInfo = null;
                    MessageCenter.ShowCautionMessage(result?.Message);
                    NavService.NavigateToPage<PayNullView>();
                    refund_CallBack?.Invoke(false);
                    isRunning = false;
                    var orderView = NavService.NavigateToPage<OrderView>();
                    orderView.OrderType = EOrderType.Refund;
                    orderView.MenuType = SaleType == EOrderSaleType.Retail ? 2 : 4;
                }
            };
        }

        bool IsAlive { get; set; }

        /// <summary>
        /// Calculate reads RefundInfo and IsRefundDeliverFee, so both must be assigned before it
        /// runs. Callers must pass a non-null refundModel.
        /// </summary>
        public void Set(SaleRefundModel refundModel, EOrderSaleType saleType)
        {
            DeliverFee = refundModel.DeliveryAmont;
            IsRefundDeliverFee = false;
            RefundInfo = refundModel;
            SaleType = saleType;
            Calculate();
        }

        /// <summary>
        /// The calculation-only refund call for RefundInfo with the current delivery-fee choice; on
        /// success it shows the quantity and amount and reloads the split.
        /// </summary>
        private void Calculate()
        {
            // IsCalculation true asks the service for a quote only. Enter_Click sets it back to
            // false for the real submit.
            RefundInfo.IsCalculation = true;
            RefundInfo.isRefundDeliveryAmont = IsRefundDeliverFee;
            var result = Api.OrderService.Refund(RefundInfo);
            if (result != null && result.Successed)
            {
                Qty = result.Data.ProductNum;
                RefundAmount = result.Data.ReturnAmount;
                // The split is loaded after RefundAmount is updated, because GetRefundShowDetails
                // sends RefundAmount as the amount to distribute.
                GetRefundShowDetails();
            }
            else
            {
                MessageCenter.ShowCautionMessage(result?.Message);
            }
        }
        void GetRefundShowDetails()
        {
            // The query describes a sale-order refund by order number and id, using the current
            // amount and the chosen refund type.
            RefundPaymentInfoModel paymentInfo = new RefundPaymentInfoModel();
            paymentInfo.OrderType = EPaymentOrderType.Sale;
            paymentInfo.SourceNo = RefundInfo.OrderNo;
            paymentInfo.SourceId = RefundInfo.OrderId;
            paymentInfo.RefundAmount = RefundAmount;
            paymentInfo.RefundType = RefundType;
            var resultDetails = Api.OrderService.RefundShowDetails(paymentInfo);
            if (resultDetails != null && resultDetails.Successed)
            {
                // Rows are cleared only on success, so a failed query leaves the previous split on
                // screen.
                StackDetail.Children.Clear();
                foreach (var item in resultDetails.Data)
                {
                    // Each row shows PaymentAmount as both the original and the refund amount. For
                    // example, a 30.00 payment line displays 30.00 twice.
                    var refundMethodItem = new OrderRefundMethodItem() { Method = item.PayWayName, OrignalAmount = item.PaymentAmount, RefundAmount = item.PaymentAmount };
                    StackDetail.Children.Add(refundMethodItem);
                }
            }
            else
            {
                MessageCenter.ShowCautionMessage("获取退款方式失败"+ resultDetails?.Message);
            }
        }

        #endregion

        #region 属性

        /// <summary>
        /// 退款单对象
        /// </summary>
        public SaleRefundModel RefundInfo
        {
            get { return (SaleRefundModel)GetValue(RefundInfoProperty); }
            set { SetValue(RefundInfoProperty, value); }
        }
        /// <summary>
        /// There is no default metadata, so RefundInfo is null until Set runs. Close, Cancel and
        /// every completion path set it back to null.
        /// </summary>
        public static DependencyProperty RefundInfoProperty =
            DependencyProperty.Register("RefundInfo", typeof(SaleRefundModel), typeof(OrderRefundMethodView));

        /// <summary>
        /// 数量
        /// </summary>
        public decimal Qty
        {
            get { return (decimal)GetValue(QtyProperty); }
            set { SetValue(QtyProperty, value); }
        }
        public static DependencyProperty QtyProperty =
            DependencyProperty.Register("Qty", typeof(decimal), typeof(OrderRefundMethodView), new PropertyMetadata(0m));

        /// <summary>
        /// 退款金额
        /// </summary>
        public decimal RefundAmount
        {
            get { return (decimal)GetValue(RefundAmountProperty); }
            set { SetValue(RefundAmountProperty, value); }
        }
        public static DependencyProperty RefundAmountProperty =
            DependencyProperty.Register("RefundAmount", typeof(decimal), typeof(OrderRefundMethodView), new PropertyMetadata(0m));

        /// <summary>
        /// 退配送
        /// </summary>
        public bool IsRefundDeliverFee
        {
            get { return (bool)GetValue(IsRefundDeliverFeeProperty); }
            set { SetValue(IsRefundDeliverFeeProperty, value); }
        }
        public static DependencyProperty IsRefundDeliverFeeProperty =
            DependencyProperty.Register("IsRefundDeliverFee", typeof(bool), typeof(OrderRefundMethodView), new PropertyMetadata(false));

        /// <summary>
        /// 是否外卖订单
        /// </summary>
        public bool IsDeliverOrder
        {
            get { return (bool)GetValue(IsDeliverOrderProperty); }
            set { SetValue(IsDeliverOrderProperty, value); }
        }
        /// <summary>
        /// IsDeliverOrder defaults to true, and nothing in this class changes it.
        /// </summary>
        public static DependencyProperty IsDeliverOrderProperty =
            DependencyProperty.Register("IsDeliverOrder", typeof(bool), typeof(OrderRefundMethodView), new PropertyMetadata(true));


        /// <summary>
        /// 退配送费用
        /// </summary>
        public decimal DeliverFee
        {
            get { return (decimal)GetValue(DeliverFeeProperty); }
            set { SetValue(DeliverFeeProperty, value); }
        }
        public static DependencyProperty DeliverFeeProperty =
            DependencyProperty.Register("DeliverFee", typeof(decimal), typeof(OrderRefundMethodView), new PropertyMetadata(0m));


        #endregion
        #region 动态Xaml

        /// <summary>
        /// The binding has already pushed the new checkbox state into IsRefundDeliverFee, so the
        /// amount is recalculated with it and the split reloaded.
        /// </summary>
        private void DeliverFee_Click(object sender, RoutedEventArgs e)
        {
            // The guard skips recalculation after Close, Cancel or a finished refund has cleared
            // RefundInfo.
            if (RefundInfo != null)
                Calculate();
        }

        #endregion
        #region 事件
        /// <summary>
        /// 确认按钮点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Enter_Click(object sender, RoutedEventArgs e)
        {
            // The lock makes the check-and-set one step. A click arriving while isRunning is true
            // returns at once.
            lock (this)
            {
                if (isRunning) return;
                isRunning = true;
            }

            // IsCalculation false turns the quoted request into a real refund. The refund type and
            // delivery-fee choice are copied from the view at the moment of submit.
            RefundInfo.IsCalculation = false;
            RefundInfo.RefundType = RefundType;
            RefundInfo.isRefundDeliveryAmont = IsRefundDeliverFee;
            var result = Api.OrderService.Refund(RefundInfo);
            if (result != null && result.Successed)
            {
                // NoPay means awaiting audit. No callback runs here, and the refund id and sale
                // type are passed to RefundQueryView instead.
                if (result.Data.State == EOrderState.NoPay)//待审核
                {
                    isRunning = false;
                    RefundInfo = null;
                    NavService.NavigateToPage<RefundQueryView>().Set(result.Data.Id, SaleType); ;
                    return;
                }
                // Failure falls through to the shared navigation, as in the query handler.
                if (result.Data.State == EOrderState.Failure)//退款失败？
                {
                    MessageCenter.ShowCautionMessage(result.Data.Remark);
                    refund_CallBack?.Invoke(false);
                }
                if (result.Data.State == EOrderState.Complete)//退款成功
                {
                    try
                    {
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            Dispatcher.Invoke(new Action(() =>
                            {
                                var data = Api.OrderService.GetSaleOrderDetail(result.Data.Id);
                                if (data != null && data.Successed)
                                {
                                    var propertys = new OrderPropertyCollection();
                                    Api.PrinterSettingsService.Print(propertys, data.Data, "ChangeAndRefundOrderTemplate.xml");
                                }
                                else
                                {
                                    MessageCenter.ShowCautionMessage("退款成功，打印失败（获取订单失败）");
                                }
                                MessageCenter.ShowSucceedMessage("退款成功");
                            }));
                        }));
                    }
                    catch (Exception ex)
                    {
                        MessageCenter.ShowCautionMessage("退款成功，打印失败");
                        return;
                    }
                    finally
                    {
                        refund_CallBack?.Invoke(true);
                    }
                }
                RefundInfo = null;
                NavService.NavigateToPage<PayNullView>();
                isRunning = false;
                var orderView = NavService.NavigateToPage<OrderView>();
                orderView.OrderType = EOrderType.Refund;
                orderView.MenuType = SaleType == EOrderSaleType.Retail ? 2 : 4;
            }
            else
            {
                RefundInfo = null;
                MessageCenter.ShowCautionMessage(result?.Message);
                NavService.NavigateToPage<PayNullView>();
                refund_CallBack?.Invoke(false);
                isRunning = false;
                var orderView = NavService.NavigateToPage<OrderView>();
                orderView.OrderType = EOrderType.Refund;
                orderView.MenuType = SaleType == EOrderSaleType.Retail ? 2 : 4;
            }
        }

        #endregion
        #region UI切换跳转
        private void CbMethod_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only index 0 means cash. Indexes 1 and 2 both select OriginalRoad. Either way the
            // split is reloaded for a loaded refund, but Qty and RefundAmount are not
            // recalculated.
            if (CbMethod.SelectedIndex == 0)
            {
                RefundType = EOrderRefundType.Cash;
                if (RefundInfo != null)
                    GetRefundShowDetails();
            }
            else
            {
                RefundType = EOrderRefundType.OriginalRoad;
                if (RefundInfo != null)
                    GetRefundShowDetails();
            }

        }
        #endregion
        #region  Region方法
        public static object[] GetViews()
        {
            // The layout pairing is the same as the exchange view. This view's region key is fixed
            // rather than taken from the caller.
            return new object[] { new RegionView<PayLayout>("PayRegion", "PayLayout"), CurrentView() };
        }
        public static object CurrentView()
        {
            return new RegionView<OrderRefundMethodView>("PayContent", "OrderRefundMethodView");
        }
        private void Close_Click(object sender, EventArgs e)
        {
            // Close and Cancel drop RefundInfo without invoking refund_CallBack, so the caller
            // hears nothing for an abandoned refund.
            RefundInfo = null;
            NavService.NavigateToPage<PayNullView>();
        }
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            RefundInfo = null;
            NavService.NavigateToPage<PayNullView>();
        }

        #endregion
    }
}
