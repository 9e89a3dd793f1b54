/*
 * Runs a member recharge payment. Set stores the recharge request and amounts, and the Loaded
 * handler lists the usable payment methods. Clicking a method creates a recharge order and routes
 * it by payment group: to a method page, to a socket-connected payment device for groups 900001
 * and 900002, or to a direct synchronous payment. Results come back three ways: inside PayWayClick
 * itself, through the RechargePayCompleted event (PayComplet reads the service's current payment
 * info), and through the device PayResult event. The private isRunning flag blocks a second click
 * while a payment is in progress, and the completion, failure and cancel paths clear it.
 */
using Raldalin.Pay;
using Raldalin.Pay.Models;
using Raldalin.Pay.PayEnum;
using Raldalin.Pay.SocketServices;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 支付充值界面
    /// </summary>
    public partial class PayRechargeView : UserControl
    {
        /// <summary>
        /// True between Loaded and Unloaded, and set again when a device payment starts. The device
        /// PayResult handler ignores results while it is false.
        /// </summary>
        public bool IsAlive { get; set; }

        /// <summary>
        /// The amount actually charged. Set copies it from the request, and it becomes the
        /// payment's PaymentAmount and the amount shown on the success page.
        /// </summary>
        public static DependencyProperty RechargeMoneyProperty = DependencyProperty.Register("RechargeMoney", typeof(decimal), typeof(PayRechargeView), new PropertyMetadata(0M));
        public decimal RechargeMoney
        {
            get { return (decimal)GetValue(RechargeMoneyProperty); }
            set { SetValue(RechargeMoneyProperty, value); }
        }
        public static DependencyProperty DiscountMoneyProperty = DependencyProperty.Register("DiscountMoney", typeof(decimal), typeof(PayRechargeView), new PropertyMetadata(0M));
        /// <summary>
        /// 优惠金额
        /// </summary>
        public decimal DiscountMoney
        {
            get { return (decimal)GetValue(DiscountMoneyProperty); }
            set { SetValue(DiscountMoneyProperty, value); }
        }
        /// <summary>
        /// Only computed in Set; it is not recalculated if RechargeMoney or DiscountMoney change
        /// later.
        /// </summary>
        public static DependencyProperty TotalMoneyProperty = DependencyProperty.Register("TotalMoney", typeof(decimal), typeof(PayRechargeView), new PropertyMetadata(0M));
        public decimal TotalMoney
        {
            get { return (decimal)GetValue(TotalMoneyProperty); }
            set { SetValue(TotalMoneyProperty, value); }
        }
        /// <summary>
        /// Passed to every receipt print, together with the recharge order and the
        /// RechargeOrderTemplate.xml template.
        /// </summary>
        private RechargePropertyCollection _modelPropertyCollection = new RechargePropertyCollection();
        /// <summary>
        /// Listens for the trade outcome when PayComplet finds a payment still in progress.
        /// </summary>
        private readonly SearchTradeService searchTradeService = new SearchTradeService();//查询微信
        /// <summary>
        /// Holds the pay ways from the last GetPayWay call; it is only assigned when the returned
        /// list is not empty.
        /// </summary>
        List<PayWayConfigModel> payWayConfigModels = new List<PayWayConfigModel>();
        /// <summary>
        /// The request used to create an order on each click. Set replaces it, so Set must run
        /// before a method is chosen, or a default-constructed request is sent.
        /// </summary>
        CreateRechargeOrderRequestModel _model = new CreateRechargeOrderRequestModel();

        public PayRechargeView()
        {
            InitializeComponent();
            // Unsubscribing before subscribing keeps a single PayResult handler when the view is
            // loaded more than once. Each load also clears isRunning and rebuilds the method list.
            Loaded += (s, e) =>
             {
                 ErpEventCenter.PayResult -= PosEventCenter_WQ3PayResult;
                 ErpEventCenter.PayResult += PosEventCenter_WQ3PayResult;

                 isRunning = false;
                 IsAlive = true;
                 GetPayWay();
             };
            // Only IsAlive is cleared and the PayResult subscription stays. The handler's IsAlive
            // check is what stops an unloaded view from acting on results.
            Unloaded += (s, e) =>
            {
                IsAlive = false;

            };

            // Subscribed once per instance in the constructor. False means the payment did not
            // finish in time, so the flag is cleared and a timeout caution shown. True hands off
            // to PayComplet, which reads the final state.
            ErpEventCenter.RechargePayCompleted += (s, e) =>
            {
                if (!e)
                {
                    LogHelper.Log("支付失败");
                    isRunning = false;
                    MessageCenter.ShowCautionMessage("支付超时");
                    return;
                }
                else
                {
                    PayComplet();
                }
            };

        }
        /// <summary>
        /// 设置
        /// </summary>
        /// <param name="model"></param>
        /// <param name="discountMoney"></param>
        public void Set(CreateRechargeOrderRequestModel model, decimal discountMoney)
        {
            DiscountMoney = discountMoney;
            // RechargeMoney is read with .Value, so a request without an amount throws here.
            RechargeMoney = model.RechargeMoney.Value;
            // Example: a request of 100 with a discount of 20 gives TotalMoney 120, while only the
            // 100 is charged.
            TotalMoney = RechargeMoney + DiscountMoney;
            _model = model;
        }

        /// <summary>
        /// 获取支付方式
        /// </summary>
        void GetPayWay()
        {
            // Existing buttons are cleared first, so a repeated load replaces the list instead of
            // appending duplicates.
            StackPayMethod.Children.Clear();
            var payWayConfig = Api.PayService.GetPayWayConfig();
            // A null or unsuccessful response shows a caution and navigates to the empty payment
            // page. A successful but empty list simply leaves no buttons.
            if (payWayConfig != null && payWayConfig.Successed)
            {
                if (payWayConfig.Data.Count() > 0)
                {
                    payWayConfigModels = payWayConfig.Data;
                    foreach (var item in payWayConfig.Data)
                    {
                        // Groups 100001, 100002 and 100003 get no button. Every other group
                        // becomes a PayMethodItem whose click passes its group id to PayWayClick.
                        if (item.PayWayGroupBaseId != 100001 &&
                            item.PayWayGroupBaseId != 100003 &&
                          item.PayWayGroupBaseId != 100002//不使用礼金卡                            
                            )
                        {
                            var payMethodItem = new PayMethodItem { PayWayName = item.PayWayGroupName, Method = item.PayWayGroupBaseId };
                            payMethodItem.SelectClick += (s, e) =>
                            {
                                PayWayClick(e);
                            };
                            StackPayMethod.Children.Add(payMethodItem);
                        }
                    }
                }
            }
            else
            {
                MessageCenter.ShowCautionMessage("获取支付方式失败");
                NavService.NavigateToPage<PayNullView>();
            }
        }
        /// <summary>
        /// Set under the lock in PayWayClick and cleared when a payment ends, fails or is
        /// cancelled. While it is true, further clicks are ignored.
        /// </summary>
        private bool isRunning = false;

        void PayWayClick(long payWayGroupBaseId)
        {
            // The check and the set happen together under the lock, so two quick clicks cannot
            // both start a payment. The rest of the method runs outside the lock.
            lock (this)
            {
                if (isRunning) return;
                isRunning = true;
            }
            try
            {
                // A new recharge order is created on every accepted click. Its id, RechargeMoney
                // and the chosen group form the payment passed on below.
                var rechargeOrder = Api.MemberService.CreateRechargeOrder(_model);
                if (rechargeOrder != null && rechargeOrder.Successed)
                {
                    var order = rechargeOrder.Data;
                    var orderPaymentModel = new OrderPaymentModel();
                    orderPaymentModel.OrderId = order.Id;
                    orderPaymentModel.OrderType = EPaymentOrderType.Recharge;
                    orderPaymentModel.PaymentAmount = RechargeMoney;
                    orderPaymentModel.PayWayGroupBaseId = payWayGroupBaseId;

                    switch (payWayGroupBaseId)
                    {
                        // These groups are handed to PayMethodView with the prepared payment, and
                        // isRunning stays set.
                        case 100000:
                        case 100007:
                        case 100008:
                        case 100009:
                            var payMethodView = NavService.NavigateToPage<PayMethodView>();
                            payMethodView.Set(orderPaymentModel, payWayGroupBaseId);
                            break;
                        case 900001://支付宝
                            NavService.NavigateToPage<PayingMovieView>();
                            // The client with the latest UpDateTime must have a live socket.
                            // Otherwise the connection caution is shown, the flag is cleared and
                            // the method returns.
                            if (RaldalinSocketServer.RaldalinSocketClientModel.Count() > 0 &&
                               RaldalinSocketServer.IsSocketConnection(RaldalinSocketServer.RaldalinSocketClientModel.OrderByDescending(x => x.UpDateTime)
                                      .FirstOrDefault().SocketObj))
                            {
                                IsAlive = true;
                                try
                                {
                                    Application.Current.Dispatcher.Invoke(new Action(() =>
                                    {
                                        // The payment is first registered with the service. The
                                        // CRM trade number it returns becomes the serial number
                                        // sent to the device.
                                        var t = Api.PayService.Pay(orderPaymentModel);
                                        if (t != null && t.Successed)
                                        {

                                            NavService.NavigateToPage<PayingMovieView>();
                                            var RaldalinSocketClientModel = RaldalinSocketServer.RaldalinSocketClientModel;
                                            // Picks the latest client whose SessionState is true,
                                            // which need not be the same client checked above.
                                            var SSJRaldalinSocketClientModel = RaldalinSocketClientModel
                                                .OrderByDescending(x => x.UpDateTime)
                                                .FirstOrDefault(x => x.SessionState == true); //查询是否socket已连接的设备

                                            RaldalinSocketSendModel Pay = new RaldalinSocketSendModel();
                                            Pay.Type = RaldalinSocketSendType.Pay; //等于1代表支付
                                            Pay.DeviceNo = SSJRaldalinSocketClientModel.DeviceNo;

                                            // Sends trade type 01 and payment code 03 (the 900002
                                            // branch sends 01). The amount is formatted with two
                                            // decimals, so 50 becomes 50.00.
                                            var payModel = new RaldalinPayModel()
                                            {
                                                TradeType = "01",
                                                Payment = "03",
                                                SerialNo = t.Data.CrmTrade.TradeNo,
                                                Amount = RechargeMoney.ToString("f2")
                                            };
                                            var payModelJson = JsonHelper.ToJson(payModel);
                                            // The flag stays set after StartPay. The PayResult
                                            // handler or PayComplet clears it later.
                                            RaldalinSocketServer.StartPay(Pay, payModel);
                                        }
                                        else
                                        {
                                            NavService.NavigateToPage<MovieNullView>();
                                            MessageCenter.ShowCautionMessage(t?.Message); //支付失败
                                            isRunning = false;
                                        }
                                    }));
                                }
                                catch (Exception ex)
                                {
                                    // Any exception while paying or sending to the device ends the
                                    // attempt with the device connection caution.
                                    NavService.NavigateToPage<MovieNullView>();
                                    MessageCenter.ShowCautionMessage($"设备连接异常，请检查设备是否连接正常。");
                                    isRunning = false;
                                    return;
                                }
                            }
                            else
                            {
                                NavService.NavigateToPage<MovieNullView>();
                                MessageCenter.ShowCautionMessage($"设备连接异常，请检查设备是否连接正常。");
                                isRunning = false;
                                return;
                            }
                            break;
                        case 900002://微信
                            NavService.NavigateToPage<PayingMovieView>();
                            // Same flow as the 900001 branch but with payment code 01. A
                            // successful send here also leaves the paying page straight away.
                            if (RaldalinSocketServer.RaldalinSocketClientModel.Count() > 0 &&
                          RaldalinSocketServer.IsSocketConnection(RaldalinSocketServer.RaldalinSocketClientModel.OrderByDescending(x => x.UpDateTime)
                                 .FirstOrDefault().SocketObj))
                            {
                                IsAlive = true;
                                try
                                {
                                    Application.Current.Dispatcher.Invoke(new Action(() =>
                                    {
                                        var t = Api.PayService.Pay(orderPaymentModel);
                                        if (t != null && t.Successed)
                                        {
                                            NavService.NavigateToPage<PayingMovieView>();

                                            var RaldalinSocketClientModel = RaldalinSocketServer.RaldalinSocketClientModel;
                                            var SSJRaldalinSocketClientModel = RaldalinSocketClientModel
                                                .OrderByDescending(x => x.UpDateTime)
                                                .FirstOrDefault(x => x.SessionState == true); //查询是否socket已连接的设备

                                            RaldalinSocketSendModel Pay = new RaldalinSocketSendModel();
                                            Pay.Type = RaldalinSocketSendType.Pay; //等于1代表支付
                                            Pay.DeviceNo = SSJRaldalinSocketClientModel.DeviceNo;

                                            var payModel = new RaldalinPayModel()
                                            {
                                                TradeType = "01",
                                                Payment = "01",
                                                SerialNo = t.Data.CrmTrade.TradeNo,
                                                Amount = RechargeMoney.ToString("f2")
                                            };
                                            var payModelJson = JsonHelper.ToJson(payModel);
                                            RaldalinSocketServer.StartPay(Pay, payModel);
                                        }
                                        else
                                        {
                                            // As in the 900001 branch, a failed Pay takes the
                                            // paying page down, since this return skips the
                                            // navigation to MovieNullView below.
                                            NavService.NavigateToPage<MovieNullView>();
                                            MessageCenter.ShowCautionMessage($"支付异常，获取支付单号失败。"); //支付失败
                                            isRunning = false;
                                            return;
                                        }
                                        NavService.NavigateToPage<MovieNullView>();
                                    }));
                                }
                                catch (Exception ex)
                                {
                                    NavService.NavigateToPage<MovieNullView>();
                                    MessageCenter.ShowCautionMessage($"设备连接异常，请检查设备是否连接正常。");
                                    isRunning = false;
                                    return;
                                }
                            }
                            else
                            {
                                NavService.NavigateToPage<MovieNullView>();
                                MessageCenter.ShowCautionMessage($"设备连接异常，请检查设备是否连接正常。");
                                isRunning = false;
                                return;
                            }
                            break;
                        case 100003://优惠券
                            // Only clears the flag; no payment is made for this group.
                            isRunning = false;
                            break;
                        default:
                            NavService.NavigateToPage<PayingMovieView>();
                            // Cash and any other group are settled synchronously by
                            // Api.PayService.Pay, so the receipt is printed here rather than by a
                            // later callback.
                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                // The paying page is shown again inside the dispatched call before
                                // the blocking Pay request.
                                NavService.NavigateToPage<PayingMovieView>();
                                var t = Api.PayService.Pay(orderPaymentModel);
                                if (t != null && t.Successed)
                                {
                                    NavService.NavigateToPage<MovieNullView>();

                                    // 打印小票
                                    var paySuccedView = NavService.NavigateToPage<PaySucceedView>();
                                    // The success page shows RechargeMoney, and the receipt is
                                    // printed from the returned recharge order. A print failure
                                    // only shows a caution, because the recharge has already
                                    // succeeded.
                                    paySuccedView.Set(RechargeMoney);
                                    try
                                    {
                                        Api.PrinterSettingsService.Print(_modelPropertyCollection, t.Data.RechargeOrder, "RechargeOrderTemplate.xml");
                                    }
                                    catch (Exception ex)
                                    {
                                        MessageCenter.ShowCautionMessage("充值成功，打印失败");
                                    }
                                    isRunning = false;
                                }
                                else
                                {
                                    NavService.NavigateToPage<MovieNullView>();
                                    MessageCenter.ShowCautionMessage($"支付失败");
                                    isRunning = false;
                                }
                            }));
                            break;
                    }
                }
                else
                {
                    // Covers a null or unsuccessful order creation; the flag is cleared so another
                    // method can be tried.
                    NavService.NavigateToPage<MovieNullView>();
                    isRunning = false;
                    MessageCenter.ShowCautionMessage($"创建充值订单失败。");
                }
            }
            catch (Exception ex)
            {
                // Any exception from order creation or payment dispatch clears the flag so the
                // user can choose again.
                NavService.NavigateToPage<MovieNullView>();
                isRunning = false;
                MessageCenter.ShowCautionMessage($"支付失败。");
            }
        }

        /// <summary>
        /// 支付完成
        /// </summary>
        public void PayComplet()
        {
            // Runs on a worker task but marshals straight to the UI thread, so the payment state
            // is read and pages are changed on the dispatcher.
            Task.Run(() =>
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    var model = Api.PayService.CurrentPaymentInfoModel;
                    // isRunning is not cleared on this path.
                    if (model.BaseId == 100002) // 礼品卡 就直接返回
                    {
                        return;
                    }
                    switch (model.State)
                    {
                        // Cancel and Overtime only clear the flag, with no navigation.
                        case EPaymentState.Cancel: //支付取消
                            isRunning = false;
                            break;
                        case EPaymentState.Success: //支付完成
                            NavService.NavigateToPage<MovieNullView>();
                            var paySuccedView = NavService.NavigateToPage<PaySucceedView>();
                            paySuccedView.Set(RechargeMoney);
                            try
                            {
                                Api.PrinterSettingsService.Print(_modelPropertyCollection, model.RechargeOrder, "RechargeOrderTemplate.xml");
                            }
                            catch (Exception)
                            {
                                MessageCenter.ShowCautionMessage("充值成功，打印失败");
                            }
                            isRunning = false;
                            break;
                        case EPaymentState.Failure: //支付失败
                            NavService.NavigateToPage<MovieNullView>();
                            var payFailView = NavService.NavigateToPage<PayFailView>();
                            // The payment's Remark is shown as the failure reason.
                            payFailView.Set(EPaymentOrderType.Recharge, model.Remark);
                            isRunning = false;
                            break;
                        case EPaymentState.DuringThePayment: // 正在支付中
                            // The trade id is handed to searchTradeService to listen for its
                            // outcome; isRunning stays set meanwhile.
                            searchTradeService.IsTrade = true;
                            searchTradeService.ListenOutTradeResult(model.Id);
                            break;
                        case EPaymentState.Overtime:
                            isRunning = false;
                            break;
                    }
                }));
            });
        }

        void Close_Click(object sender, EventArgs e)
        {
            // Leaves the recharge screen for the empty payment page; isRunning is not touched
            // here.
            NavService.NavigateToPage<PayNullView>();
        }

        /// <summary>
        /// Returns the PayLayout descriptor for PayRegion, followed by this view's descriptor from
        /// CurrentView.
        /// </summary>
        public static object[] GetViews()
        {
            return new object[] {
                new RegionView<PayLayout>("PayRegion", "PayLayout"),
                CurrentView()
            };
        }

        public static object CurrentView()
        {
            return new RegionView<PayRechargeView>("PayContent", "PayRechargeView");
        }

        /// <summary>
        /// 监听微信回调
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="PayResult"></param>
        public void PosEventCenter_WQ3PayResult(object sender, object PayResult)
        {
            // Results that arrive while the view is not alive are dropped, and isRunning is not
            // cleared in that case.
            if (!IsAlive) return;
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                // Assumes the payload is a PayResultModel. ResultState is read with bool.Parse, so
                // text other than true or false in any letter case throws FormatException.
                var payResultModel = (PayResultModel)PayResult;

                var resultState = bool.Parse(payResultModel.ResultState);
                if (resultState)
                {
                    // On device success, the service is told that the current payment number
                    // succeeded. The order state in its reply decides whether the success page and
                    // receipt follow.
                    string PaymentNo = Api.PayService.CurrentPaymentInfoModel.PaymentNo;
                    var notify = new EquipmentNotifyModel();
                    notify.PaymentNo = PaymentNo;
                    notify.State = EPaymentState.Success;

                    var paymentInfo = Api.PayService.EquipmentNotify(notify);

                    // If the recharge order is not yet in Success state, nothing is shown and only
                    // the flag is cleared below.
                    if (paymentInfo.Data.RechargeOrder.OrderState == ERechargeOrderState.Success)//订单已支付
                    {
                        NavService.NavigateToPage<MovieNullView>();
                        // 打印小票
                        var paySuccedView = NavService.NavigateToPage<PaySucceedView>();
                        paySuccedView.Set(RechargeMoney);
                        try
                        {
                            Api.PrinterSettingsService.Print(_modelPropertyCollection, paymentInfo.Data.RechargeOrder, "RechargeOrderTemplate.xml");
                        }
                        catch (Exception)
                        {
                            MessageCenter.ShowCautionMessage("充值成功，打印失败");
                        }
                    }
                }
                else
                {
                    // Result code 02 counts as a cancel and returns to the empty payment page.
                    // Other codes show the failure page, with the device's message only when it is
                    // not empty.
                    if (payResultModel.ResultCode == "02")
                    {
                        NavService.NavigateToPage<MovieNullView>();
                        NavService.NavigateToPage<PayNullView>();
                        MessageCenter.ShowCautionMessage($"交易取消");
                    }
                    else
                    {
                        NavService.NavigateToPage<MovieNullView>();
                        var payFailView = NavService.NavigateToPage<PayFailView>();
                        if (!string.IsNullOrEmpty(payResultModel.ResultMessage))
                        {
                            payFailView.Set(EPaymentOrderType.Recharge, payResultModel.ResultMessage);
                        }
                    }
                }

                // Reached on every path through the dispatched handler, so the user can start
                // another payment afterwards.
                isRunning = false;
            }));
        }
    }
}
