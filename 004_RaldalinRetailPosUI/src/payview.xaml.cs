/*
 * Runs the payment page of the point-of-sale screen, from choosing a payment method to finishing
 * and printing the sale. When the page loads it creates a draft sale order, or keeps one that is
 * already open, builds one button per configured payment method and fills the amount box with the
 * unpaid balance. PayWayClick sends each chosen method to a cashier sub-page, a direct service
 * call, or a payment terminal connected over a socket. Results come back through shuaxin,
 * PayComplet, PosEventCenter_WQ3PayResult and TradeResultListener, and PaySuccessed clears the
 * order and prints it once the order is Complete. All of these share the isRunning flag,
 * OrderInfo/OrderId and the payment list in Api.OrderService, and the handlers on the static event
 * centers use IsAlive to ignore events while the page is not shown.
 */
using Raldalin.Pay;
using Raldalin.Pay.Models;
using Raldalin.Pay.PayEnum;
using Raldalin.Pay.SocketServices;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Common.Enums;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// PayView.xaml 的交互逻辑
    /// </summary>
    public partial class PayView : UserControl
    {
        /// <summary>
        /// Polls the trade state of one payment id. Its results reach TradeResultListener through
        /// the static tradeResultListener delegate wired in the constructor. IsTrade and
        /// ManagedThreadId are set on this instance to mark polling as on or off.
        /// </summary>
        private readonly SearchTradeService searchTradeService = new SearchTradeService();

        /// <summary>
        /// 支付中（防止连击）
        /// </summary>
        private bool isRunning;

        /// <summary>
        /// 当前支付方式配置
        /// </summary>
        private List<PayWayConfigModel> payWayConfigModels = new List<PayWayConfigModel>();

        /// <summary>
        /// 0 means no sale order has been saved yet. Loaded creates a draft and builds the method
        /// buttons only while it is 0. PayWayClick saves the order on the first payment and stores
        /// its id here. PaySuccessed and Close_Click set it back to 0.
        /// </summary>
        public long OrderId = 0;

        /// <summary>
        /// Selects Sale or Recharge as the order type of every OrderPaymentModel built in
        /// PayWayClick. Nothing in this class changes it from true.
        /// </summary>
        public bool isSaleOrder = true;

        /// <summary>
        /// The constructor wires everything at once. It subscribes to static event centers that
        /// outlive a single visit to the page, so most handlers check IsAlive first. It also
        /// attaches the Loaded and Unloaded handlers that turn IsAlive on and off.
        /// </summary>
        public PayView()
        {
            InitializeComponent();

            // Any trade result from the polling service comes back through TradeResultListener,
            // which hands the work to the UI thread.
            SearchTradeService.tradeResultListener += new SearchTradeService.TradeResultListener(TradeResultListener);

            // Quick card and quick code payment events go to handlers that act only while the page
            // is alive, no payment is running and the matching method id exists in
            // payWayConfigModels.
            ErpEventCenter.QuickCardPayment += PosEventCenter_QuickCardPayment;
            ErpEventCenter.QuickCodePayment += PosEventCenter_QuickCodePayment;
            // Pay-page hotkeys: X cash, J code and K card on the payment terminal.
            KeyEventCenter.CashSelected += (s, e) => { if (IsAlive) Cash_Click(null, null); };
            // The keyboard hotkeys reuse the same handlers as the event-center quick payments, so
            // pressing the key and raising the event behave the same way.
            KeyEventCenter.CodeSelected += PosEventCenter_QuickCodePayment;
            KeyEventCenter.UnionCardSelected += PosEventCenter_QuickCardPayment;
            //加载页面
            this.Loaded += (s, e) =>
            {
                // Runs on every visit to the page. IsAlive is set first so hotkeys and Esc take
                // effect. isRunning is cleared so a flag left over from an earlier visit cannot
                // block new payments.
                IsAlive = true;
                isRunning = false;

                // Removing the handler before adding it keeps exactly one subscription for this
                // instance, however many times Loaded fires. Unloaded does not remove it; the
                // handler returns early while IsAlive is false.
                ErpEventCenter.PayResult -= PosEventCenter_WQ3PayResult;
                ErpEventCenter.PayResult += PosEventCenter_WQ3PayResult;

                // Focus goes to the amount box so digits typed right away land in it.
                MoneyDecimal.TbMoney.Focus();

                // Close_Click makes the same call with true when the cashier leaves the page.
                ErpEventCenter.ReloadShopCart(false);

                // Rounding off the small change (SubZero) is offered only while no order is saved.
                // PayWayClick sets this to false as soon as it saves the order.
                CanSubZero = OrderId == 0;

                // Points deduction is switched off in both the view and the order service, so the
                // two flags start each visit in agreement.
                IsScore = false;
                Api.OrderService.IsScore = false;

                // A null value from the "SubZero" config means off. Any other value goes through
                // bool.Parse, which accepts only "true" or "false" in any letter case and throws a
                // FormatException for anything else.
                string SubZeroStr = Api.ServerService.GetAppConfig("SubZero");
                if (SubZeroStr != null)
                {
                    IsSubZero = bool.Parse(SubZeroStr);
                }
                else
                {
                    IsSubZero = false;
                }

                // These steps run only for a new order. When the cashier returns with a saved,
                // partly paid order (OrderId not 0), the existing buttons, OrderInfo and amount
                // are kept.
                if (OrderId == 0)
                {
                    //查询支付方式
                    GetPayWay();

                    // The draft is created with false here, while PayWayClick creates the order
                    // with true. OrderInfo is read back from Api.OrderService rather than from the
                    // call's result, and OrderId stays 0.
                    var addOrderResult = Api.OrderService.CreateSaleOrder(false);
                    if (addOrderResult.Successed)
                    {
                        OrderInfo = Api.OrderService.OrderInfo;

                        // The amount box starts at the full unpaid balance, for example
                        // SurplusAmount 12.5 is shown as "12.50".
                        IncomeAmount = OrderInfo.SurplusAmount;
                        MoneyDecimal.Amount = IncomeAmount.ToString("f2");
                    }
                    else
                    {
                        // If no order can be fetched the page is left, and the return skips the
                        // member and points setup below.
                        MessageCenter.ShowCautionMessage("获取订单失败");
                        NavService.NavigateToPage<PayNullView>(true);
                        return;
                    }

                    // Places the caret after the last character of the prefilled amount.
                    MoneyDecimal.TbMoney.Select(MoneyDecimal.TbMoney.Text.Length, 0);

                    SyncSecondScreen();
                }

                // memberInfo is null for a sale with no member. In that case UsableIntegral keeps
                // whatever value it already had.
                var memberInfo = Api.OrderService.CurrentShoppingCartInfoModel.CurrentMemberInfo;
                if (memberInfo != null)
                {
                    UsableIntegral = memberInfo.UsableIntegral;
                }

                // CanScore starts as true unless the deduction rule is Not. It is then cleared if
                // there is no member or the member has no points, if the order is a promotion and
                // overlap with promotions is not allowed, or if the deduction ratio is not
                // positive. Example: a member with 500 points and a promotion order with
                // IsOverlapMarketing false gives CanScore false.
                var allIntegralRule = Api.LoginService.AllIntegralSetting;
                CanScore = allIntegralRule.DeductionRule != EDeductionRule.Not;
                if (CanScore)
                {
                    if (memberInfo == null || memberInfo.UsableIntegral <= 0)
                    {
                        CanScore = false;
                    }

                    if (!allIntegralRule.IsOverlapMarketing && OrderInfo.IsPromotion) //是否允许与促销叠加
                    {
                        CanScore = false;
                    }

                    if (!(allIntegralRule.DeductionRatioIntegral > 0))
                    {
                        CanScore = false;
                    }
                }
            };

            //完成支付
            ErpEventCenter.PayCompleted += (s, e) =>
            {
                // A false argument means the terminal payment timed out, and only a message is
                // shown. A true argument passes control to PayComplet, which reads the current
                // payment's state.
                if (!e)
                {
                    MessageCenter.ShowCautionMessage("支付超时");
                    return;
                }

                PayComplet();

            };

            //unload页面
            this.Unloaded += (s, e) =>
            {
                // With IsAlive false, the handlers on the static events that check it ignore input
                // while another page is shown.
                IsAlive = false;
            };

            //监听esc事件
            KeyEventCenter.EscPressed += (s, e) =>
            {
                // Esc does the same as the Cancel button, including its refusal to leave a partly
                // paid order.
                if (!IsAlive) return;
                Close_Click(null, null);
            };

            //支付 选择 监听
            ErpEventCenter.PaySelectHandler += (s, e) =>
            {
                // Starts polling the trade result of the current payment. Each polled result
                // arrives at TradeResultListener.
                PaymentInfoModel currentPaymentInfo = Api.PayService.CurrentPaymentInfoModel;
                searchTradeService.IsTrade = true;
                searchTradeService.ListenOutTradeResult(currentPaymentInfo.Id);
            };

            //支付中 监听 选择 现金结算
            ErpEventCenter.PayToCashHandler += (s, e) =>
            {
                // The payment in progress still holds isRunning. Without clearing it first,
                // PayWayClick would return at once and the switch to cash would do nothing.
                isRunning = false;
                PayWayClick(100006);
            };

            //支付中 监听 选择 取消支付
            ErpEventCenter.PayToCancelHandler += (s, e) =>
            {
                // Marks the polling service as no longer trading and releases the running flag, so
                // a new payment method can be picked.
                searchTradeService.ManagedThreadId = 0;
                searchTradeService.IsTrade = false;
                isRunning = false;
            };
        }

        /// <summary>
        /// 刷新
        /// </summary>
        /// <param name="paymentInfo"></param>
        public void shuaxin(PaymentInfoModel paymentInfo)
        {
            // Applies one successful payment. It announces the payment by voice, appends it to the
            // shared payment list and closes the cashier sub-page. It then rebuilds the result
            // rows, takes the updated order from the payment and resets the amount box to the
            // remaining balance. When the order is Complete it calls PaySuccessed. The catch
            // discards any exception, and the finally always releases isRunning.
            try
            {
                //播放语音播报
                PlayVoice(paymentInfo.PayWayName + paymentInfo.PaymentAmount.ToString("f2") + "元");

                //获取本次的支付记录
                Api.OrderService.paymentInfoModels.Add(paymentInfo);

                //关闭收银员操作界面
                NavService.NavigateToPage<MovieNullView>(true);

                //加载支付记录显示
                List<PaymentInfoModel> paymentModel = Api.OrderService.paymentInfoModels;
                // The rows are rebuilt from the whole list on each call, so repeated calls never
                // duplicate them. For example, a 30 cash payment followed by a 20 card payment
                // gives two rows.
                if (paymentModel != null && paymentModel.Any())
                {
                    StackMultiPayResult.Children.Clear();
                    foreach (var item in paymentModel)
                    {
                        MultiPayResultItem multiItem = new MultiPayResultItem()
                        {
                            Method = item.PayWayName,
                            Amount = item.PaymentAmount
                        };
                        StackMultiPayResult.Children.Add(multiItem);
                    }
                }

                //更新订单剩余的支付信息
                OrderInfo = paymentInfo.SaleOrder;

                // The box now shows the next amount to collect. For an order of 50 with 30 paid,
                // SurplusAmount is 20 and "20.00" is shown.
                IncomeAmount = OrderInfo.SurplusAmount;
                MoneyDecimal.TbMoney.SelectAll();
                MoneyDecimal.Amount = IncomeAmount.ToString("f2");

                SyncSecondScreen();

                //是否完成支付
                if (OrderInfo.State == EOrderState.Complete)
                {
                    // PaySuccessed sets OrderInfo to null, so nothing after this call in this
                    // method reads OrderInfo.
                    PaySuccessed();
                }
                else
                {
                    IncomeAmount = OrderInfo.SurplusAmount;
                    MoneyDecimal.Amount = IncomeAmount.ToString("f2");
                }
            }
            catch (Exception)
            {
                //完成支付，更新支付信息出错
            }
            finally
            {
                //重置状态
                isRunning = false;
            }
        }
        /// <summary>
        /// 回调函数：设备支付成功
        /// </summary>
        public void PayComplet()
        {
            //启动线程
            Task.Run(() =>
            {
                //更新ui
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    // Task.Run lets the PayCompleted event return at once, and Dispatcher.Invoke
                    // then runs the state check on the UI thread. The switch reads the state of
                    // Api.PayService.CurrentPaymentInfoModel, so that model must already hold the
                    // terminal payment.
                    PaymentInfoModel currentPaymentInfo = Api.PayService.CurrentPaymentInfoModel;
                    switch (currentPaymentInfo.State)
                    {
                        // MovieNullView is opened first to close the cashier sub-page. The failure
                        // page then shows the payment's Remark, or a generic text when Remark is
                        // empty.
                        case EPaymentState.Failure:  //支付失败

                            //失败页面
                            NavService.NavigateToPage<MovieNullView>(true);
                            PayFailView failView = NavService.NavigateToPage<PayFailView>(true);
                            if (!string.IsNullOrEmpty(currentPaymentInfo.Remark))
                            {
                                failView.Set(EPaymentOrderType.Sale, currentPaymentInfo.Remark);
                            }
                            else
                            {
                                failView.Set(EPaymentOrderType.Sale, "支付失败");
                            }
                            //重置状态
                            isRunning = false;
                            break;
                        // The flag is cleared before shuaxin runs, and shuaxin clears it again in
                        // its own finally.
                        case EPaymentState.Success:   //支付成功

                            try
                            {
                                //重置状态
                                isRunning = false;

                                //刷新
                                shuaxin(currentPaymentInfo);
                            }
                            catch (Exception)
                            {
                                MessageCenter.ShowCautionMessage("支付成功，更新支付信息出错");
                                //重置状态
                                isRunning = false;
                            }
                            break;
                        // The payment is still pending, so isRunning stays set.
                        // TradeResultListener clears it when polling reports Closed or PayFail.
                        case EPaymentState.DuringThePayment:  //支付中（监听结果）

                            //开启交易查询
                            searchTradeService.IsTrade = true;
                            searchTradeService.ListenOutTradeResult(currentPaymentInfo.Id);

                            break;
                        // Overtime and Cancel only release the flag. The page stays as it is, so
                        // the cashier can retry or pick another method.
                        case EPaymentState.Overtime: //重试

                            //重置状态
                            isRunning = false;

                            break;
                        case EPaymentState.Cancel:

                            //重置状态
                            isRunning = false;

                            break;
                    }
                }));
            });


        }

        /// <summary>
        /// 获取支付方式
        /// </summary>
        private void GetPayWay()
        {
            // Builds the method buttons from the server configuration. The full list, including
            // entries that get no button, is kept in payWayConfigModels so Cash_Click and the
            // quick-payment handlers can find 100006, 900001 and 900002 there. Each button passes
            // its own id to PayWayClick.
            StackPayMethod.Children.Clear();

            //通过支付方式，动态创建button
            var result = Api.PayService.GetPayWayConfig();
            // A null or unsuccessful result leaves the page. A successful but empty list leaves no
            // buttons and keeps the old payWayConfigModels.
            if (result != null && result.Successed)
            {
                if (result.Data.Count() > 0)
                {
                    payWayConfigModels = result.Data;

                    foreach (var pay in result.Data)
                    {
                        // Ids 100006 and 100002 never get a button. 100006 is reached through
                        // Cash_Click, its hotkey and PayToCashHandler instead.
                        if (pay.PayWayGroupBaseId == 100006 || pay.PayWayGroupBaseId == 100002)
                        {
                            continue;
                        }

                        //非会员过滤部分支付方式
                        if (Api.OrderService.CurrentShoppingCartInfoModel.CurrentMemberInfo == null)
                        {
                            if (pay.PayWayGroupBaseId == 100001 || pay.PayWayGroupBaseId == 100003)
                            {
                                continue;
                            }
                        }

                        PayMethodItem item = new PayMethodItem()
                        {
                            PayWayName = pay.PayWayGroupName,
                            Method = pay.PayWayGroupBaseId
                        };
                        // The event argument e is the button's Method id, which becomes
                        // payWayGroupBaseId in PayWayClick.
                        item.SelectClick += (s, e) =>
                        {
                            PayWayClick(e);

                        };
                        StackPayMethod.Children.Add(item);
                    }
                }
            }
            else
            {
                MessageCenter.ShowCautionMessage("获取支付方式失败");
                NavService.NavigateToPage<PayNullView>(true);
            }
        }
        /// <summary>
        /// 监听：支付方式
        /// </summary>
        /// <param name="payWayGroupBaseId"></param>
        private void PayWayClick(long payWayGroupBaseId)
        {
            // The lock makes testing and setting isRunning one step, so a button click and a
            // hotkey cannot both start a payment. Every exit below must clear isRunning again;
            // otherwise the flag stays set until Loaded or one of the result handlers clears it.
            lock (this)
            {
                if (isRunning) return;
                isRunning = true;
            }

            // Everything below runs on the UI thread. When PayWayClick is already called on that
            // thread, Dispatcher.Invoke runs the delegate at once.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                //是否0订单
                if (
                     OrderInfo.OrderAmount == 0 &&
                     OrderInfo.PaymentDetails.Count == 0 &&
                     OrderInfo.DeductionIntegral > 0)
                {
                    // An order with amount 0, no payments and some points deducted is saved
                    // straight away, with no payment step. If the server returns it as Complete,
                    // the sale finishes here.
                    var res = Api.OrderService.CreateSaleOrder(true);
                    if (res != null && res.Successed)
                    {
                        CanSubZero = false;

                        OrderInfo = res.Data;
                        OrderId = res.Data.Id;

                        // The flag is released right after the order is saved. If the saved order
                        // is not Complete, the page stays open with the new OrderId.
                        isRunning = false;

                        if (OrderInfo.State == EOrderState.Complete)
                        {
                            //完成支付
                            PlayVoice("订单已完成");

                            PaySuccessed();
                        }
                    }
                    else
                    {
                        //创建订单失败
                        MessageCenter.ShowCautionMessage("创建订单失败" + res?.Message);
                        isRunning = false;
                    }
                }
                else
                {
                    // Dispatcher.Invoke is nested on the same dispatcher, so this block also runs
                    // inline.
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        // Copies the typed text into IncomeAmount, so the payment uses what the
                        // cashier entered rather than the prefilled balance.
                        FormatIncomeAmount();

                        // A 0 order amount never reaches a payment method; such orders go through
                        // the Free button.
                        if (OrderInfo.OrderAmount == 0)
                        {
                            MessageCenter.ShowCautionMessage("0元订单请使用免单结算");
                            isRunning = false;
                            return;
                        }

                        // The typed amount is checked separately, so a nonzero order with an empty
                        // or "0" box is stopped here.
                        if (IncomeAmount == 0)
                        {
                            MessageCenter.ShowCautionMessage("支付金额不能为0");
                            isRunning = false;
                            return;
                        }

                        try
                        {
                            // The order is saved on the first real payment. CanSubZero is switched
                            // off because rounding is offered only before the order is saved. If
                            // the saved order is already Complete, PaySuccessed ends the sale
                            // without a payment.
                            if (OrderId == 0)
                            {
                                var res = Api.OrderService.CreateSaleOrder(true);
                                if (res != null && res.Successed)
                                {
                                    CanSubZero = false;

                                    OrderInfo = res.Data;
                                    OrderId = res.Data.Id;

                                    if (OrderInfo.State == EOrderState.Complete)
                                    {
                                        //完成支付
                                        isRunning = false;
                                        PaySuccessed();
                                        return;
                                    }
                                }
                                else
                                {
                                    //创建订单失败
                                    MessageCenter.ShowCautionMessage("创建订单失败" + res?.Message);
                                    isRunning = false;
                                    return;
                                }
                            }

                            //支付金额
                            decimal paymentAmount = IncomeAmount;
                            var orderPayment = new OrderPaymentModel
                            {
                                OrderId = OrderId,
                                OrderType = isSaleOrder ? EPaymentOrderType.Sale : EPaymentOrderType.Recharge,
                                PaymentAmount = paymentAmount,
                                PayWayGroupBaseId = payWayGroupBaseId,
                            };
                            // The branch is chosen only by the group id, either from a method
                            // button or from the cash and quick-payment paths.
                            switch (payWayGroupBaseId)
                            {
                                // These ids open PayMethodView after two checks. The amount must
                                // be at least 0.1 and at most the unpaid balance. With a balance
                                // of 8.00, typing 10.00 or 0.05 is rejected. isRunning stays set
                                // while PayMethodView is open.
                                case 100000:
                                case 100007:
                                case 100008:
                                case 100009:
                                    {
                                        if (paymentAmount < 0.1m)
                                        {
                                            MessageCenter.ShowCautionMessage("在线支付交易金额需大于等于0.1元");
                                            isRunning = false;
                                            return;
                                        }

                                        if (paymentAmount > OrderInfo.SurplusAmount)
                                        {
                                            MessageCenter.ShowCautionMessage("支付金额不能大于未支付金额");
                                            isRunning = false;
                                            return;
                                        }
                                        PayMethodView payMethodView = NavService.NavigateToPage<PayMethodView>(true);
                                        payMethodView.Set(orderPayment, payWayGroupBaseId);
                                    }
                                    break;
                                // Pays on a socket-connected terminal. PayingMovieView is shown
                                // first. The Count() > 0 check guarantees that FirstOrDefault
                                // returns a client, and only the most recently updated client's
                                // socket is tested for a live connection.
                                case 900001:
                                    {
                                        if (paymentAmount > OrderInfo.SurplusAmount)
                                        {
                                            MessageCenter.ShowCautionMessage("支付金额不能大于未支付金额");
                                            isRunning = false;
                                            return;
                                        }

                                        PayingMovieView payingView = NavService.NavigateToPage<PayingMovieView>(true);

                                        if (RaldalinSocketServer.RaldalinSocketClientModel.Count() > 0 
                                            && RaldalinSocketServer.IsSocketConnection(RaldalinSocketServer.RaldalinSocketClientModel.OrderByDescending(x => x.UpDateTime).FirstOrDefault().SocketObj))
                                        {
                                            // Set again so the handlers that check IsAlive still
                                            // accept the terminal's result.
                                            IsAlive = true;

                                            try
                                            {
                                                Application.Current.Dispatcher.Invoke(new Action(() =>
                                                {
                                                    // With NeedTrade false, Pay only records the payment
                                                    // on the server. The trade number in its response
                                                    // becomes the SerialNo sent to the terminal.
                                                    orderPayment.NeedTrade = false;
                                                    var defaultPay = Api.PayService.Pay(orderPayment);

                                                    if (defaultPay != null && defaultPay.Successed)
                                                    {
                                                        // The message is addressed to the most recently
                                                        // updated client whose SessionState is true, using
                                                        // that client's DeviceNo and DeviceType.
                                                        var QuctSocketClientModel = RaldalinSocketServer.RaldalinSocketClientModel.OrderByDescending(x => x.UpDateTime)
                                                                                                                         .FirstOrDefault(x => x.SessionState);
                                                        var raldalinSocketSendModel = new RaldalinSocketSendModel();
                                                        raldalinSocketSendModel.Type = RaldalinSocketSendType.PayStart;
                                                        raldalinSocketSendModel.DeviceNo = QuctSocketClientModel.DeviceNo;
                                                        raldalinSocketSendModel.DeviceType = QuctSocketClientModel.DeviceType;

                                                        //支付
                                                        var payModel = new RaldalinPayModel();
                                                        payModel.TradeType = "01";
                                                        payModel.Payment = "03";
                                                        payModel.SerialNo = defaultPay.Data.CrmTrade.TradeNo;
                                                        // Only a device of type "03" also gets the POS
                                                        // number, OrgId and DesResult from the Pay response.
                                                        if (raldalinSocketSendModel.DeviceType == "03")
                                                        {
                                                            payModel.ErpPosNo = defaultPay.Data.SourceId.ToString();
                                                            payModel.OrgId = defaultPay.Data.CrmTrade.OrgId;
                                                            payModel.DesResult = defaultPay.Data.CrmTrade.DesResult;
                                                        }
                                                        // The amount is sent with two decimals, so 12.5
                                                        // becomes "12.50". The JSON is logged before it is
                                                        // sent.
                                                        payModel.Amount = paymentAmount.ToString("f2");
                                                        var raldalinPayModelStr = JsonHelper.ToJson(payModel);
                                                        LogHelper.Log(raldalinPayModelStr);
                                                        // This branch leaves isRunning set after starting
                                                        // the payment. In this class,
                                                        // PosEventCenter_WQ3PayResult, PayComplet and
                                                        // TradeResultListener are the handlers that clear it
                                                        // when a result arrives.
                                                        RaldalinSocketServer.StartPay(raldalinSocketSendModel, payModel);
                                                    }
                                                    else
                                                    {
                                                        NavService.NavigateToPage<MovieNullView>(true);
                                                        MessageCenter.ShowCautionMessage(defaultPay?.Message);
                                                        isRunning = false;
                                                    }
                                                }));
                                            }
                                            catch (Exception)
                                            {
                                                //支付监听异常
                                                NavService.NavigateToPage<MovieNullView>(true);
                                                // Any exception thrown by the Pay call, the client
                                                // lookup or the send ends here. The page closes the
                                                // sub-page, shows a device error and releases the
                                                // flag.
                                                MessageCenter.ShowCautionMessage("设备连接异常，请检查设备是否连接正常。");
                                                isRunning = false;
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            //支付监听异常
                                            NavService.NavigateToPage<MovieNullView>(true);
                                            MessageCenter.ShowCautionMessage("设备连接异常，请检查设备是否连接正常。");
                                            isRunning = false;
                                            return;
                                        }
                                    }
                                    break;

                                // Follows the same path as 900001. It also sets
                                // orderPayment.TradeType to EPayEasyType.Card and sends a
                                // different Payment code, so changes to either branch usually
                                // belong in both.
                                case 900002:
                                    {
                                        if (paymentAmount > OrderInfo.SurplusAmount)
                                        {
                                            MessageCenter.ShowCautionMessage("支付金额不能大于未支付金额");
                                            isRunning = false;
                                            return;
                                        }

                                        PayingMovieView payingView = NavService.NavigateToPage<PayingMovieView>(true);

                                        if (RaldalinSocketServer.RaldalinSocketClientModel.Count() > 0
                                            && RaldalinSocketServer.IsSocketConnection(RaldalinSocketServer.RaldalinSocketClientModel.OrderByDescending(x => x.UpDateTime).FirstOrDefault().SocketObj))
                                        {
                                            IsAlive = true;

                                            try
                                            {
                                                Application.Current.Dispatcher.Invoke(new Action(() =>
                                                {
                                                    orderPayment.NeedTrade = false;
                                                    // Only this terminal branch sets a TradeType on the
                                                    // payment model before calling Pay.
                                                    orderPayment.TradeType = EPayEasyType.Card;

                                                    var defaultPay = Api.PayService.Pay(orderPayment);

                                                    if (defaultPay != null && defaultPay.Successed)
                                                    {
                                                        var QuctSocketClientModel = RaldalinSocketServer.RaldalinSocketClientModel.OrderByDescending(x => x.UpDateTime)
                                                                                                                         .FirstOrDefault(x => x.SessionState);
                                                        var raldalinSocketSendModel = new RaldalinSocketSendModel();
                                                        raldalinSocketSendModel.Type = RaldalinSocketSendType.PayStart;
                                                        raldalinSocketSendModel.DeviceNo = QuctSocketClientModel.DeviceNo;
                                                        raldalinSocketSendModel.DeviceType = QuctSocketClientModel.DeviceType;

                                                        //支付
                                                        var payModel = new RaldalinPayModel();
                                                        payModel.TradeType = "01";
                                                        payModel.Payment = "01";
                                                        payModel.SerialNo = defaultPay.Data.CrmTrade.TradeNo;
                                                        if (raldalinSocketSendModel.DeviceType == "03")
                                                        {
                                                            payModel.ErpPosNo = defaultPay.Data.SourceId.ToString();
                                                            payModel.OrgId = defaultPay.Data.CrmTrade.OrgId;
                                                            payModel.DesResult = defaultPay.Data.CrmTrade.DesResult;
                                                        }
                                                        payModel.Amount = paymentAmount.ToString("f2");
                                                        var raldalinPayModelStr = JsonHelper.ToJson(payModel);
                                                        LogHelper.Log(raldalinPayModelStr);
                                                        RaldalinSocketServer.StartPay(raldalinSocketSendModel, payModel);
                                                    }
                                                    else
                                                    {
                                                        NavService.NavigateToPage<MovieNullView>(true);
                                                        MessageCenter.ShowCautionMessage(defaultPay?.Message);
                                                        isRunning = false;
                                                    }
                                                }));
                                            }
                                            catch (Exception)
                                            {
                                                //支付监听异常
                                                NavService.NavigateToPage<MovieNullView>(true);
                                                MessageCenter.ShowCautionMessage("设备连接异常，请检查设备是否连接正常。");
                                                isRunning = false;
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            //支付监听异常
                                            NavService.NavigateToPage<MovieNullView>(true);
                                            MessageCenter.ShowCautionMessage("设备连接异常，请检查设备是否连接正常。");
                                            isRunning = false;
                                            return;
                                        }
                                    }
                                    break;

                                // ShopPayModule collects the card, and the callback runs once a
                                // card id is chosen. Until then isRunning stays set. The callback
                                // pays with that card and either applies the result through
                                // shuaxin or shows the failure text. In every case it ends on
                                // MovieNullView.
                                case 100003:
                                    {
                                        //选择支付方式页面
                                        ShopPayModule shopPay = NavService.NavigateToPage<ShopPayModule>(true);
                                        shopPay.Set(paymentAmount);
                                        shopPay.shopPay_CallBack = (long CardId) =>
                                        {
                                            //显示支付中界面
                                            NavService.NavigateToPage<PayingMovieView>(true);

                                            // The card id is written into the same orderPayment
                                            // built above, so the amount and order id are the ones
                                            // checked before ShopPayModule opened.
                                            orderPayment.MerberCardId = CardId;
                                            var result = Api.PayService.Pay(orderPayment);
                                            if (result != null && result.Successed)
                                            {
                                                if (result.Data.State == EPaymentState.Success)
                                                {
                                                    //完成支付
                                                    shuaxin(result.Data);
                                                    isRunning = false;
                                                }
                                                else
                                                {
                                                    MessageCenter.ShowCautionMessage("支付失败：" + result.Data.Remark);
                                                    isRunning = false;
                                                    PlayVoice("支付失败");
                                                }
                                            }
                                            else
                                            {
                                                MessageCenter.ShowCautionMessage("支付异常：" + result?.Message);
                                                isRunning = false;
                                            }

                                            //关闭收银员操作界面
                                            NavService.NavigateToPage<MovieNullView>(true);
                                        };
                                    }
                                    break;

                                // The member's pay setting decides whether a password is needed.
                                // If the setting cannot be read, a message is shown and the flag
                                // is released.
                                case 100001:
                                    var res = Api.MemberService.GetMemberPaySetting(Api.OrderService.CurrentShoppingCartInfoModel.CurrentMemberInfo.Id);
                                    if (res != null && res.Successed)
                                    {
                                        //是否线下免密
                                        if (res.Data.IsDensityFree)
                                        {
                                            Application.Current.Dispatcher.Invoke(new Action(() =>
                                            {
                                                PayingMovieView payingView = NavService.NavigateToPage<PayingMovieView>(true);
                                                // Pay runs on the thread pool so PayingMovieView can
                                                // draw while the call blocks. The result is handed
                                                // back to the UI thread because shuaxin and the
                                                // navigation touch controls.
                                                Task.Run(() =>
                                                {
                                                    //默认线下免密
                                                    var defaultPay = Api.PayService.Pay(orderPayment);

                                                    Application.Current.Dispatcher.Invoke(new Action(() =>
                                                    {
                                                        if (defaultPay != null && defaultPay.Successed)
                                                        {
                                                            if (defaultPay.Data.State == EPaymentState.Success)
                                                            {
                                                                //完成支付
                                                                shuaxin(defaultPay.Data);
                                                                isRunning = false;
                                                            }
                                                            else
                                                            {
                                                                //重置状态
                                                                MessageCenter.ShowCautionMessage("支付失败：" + defaultPay.Data.Remark);
                                                                isRunning = false;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            MessageCenter.ShowCautionMessage("支付异常：" + defaultPay?.Message);
                                                            isRunning = false;
                                                        }

                                                        //关闭收银员操作界面
                                                        NavService.NavigateToPage<MovieNullView>(true);
                                                    }));

                                                });
                                            }));
                                        }
                                        else
                                        {
                                            //密码输入
                                            var passWordView = NavService.NavigateToPage<InputPassWordView>(true);
                                            // The callback receives the typed password and pays
                                            // with it on the thread pool. After a failure the
                                            // password box is focused with its text selected
                                            // before the final navigation to MovieNullView.
                                            passWordView.InputPassWord_CallBack = (string password) =>
                                            {
                                                //输入密码后的支付操作
                                                //防止假死
                                                PayingMovieView payingView = NavService.NavigateToPage<PayingMovieView>(true);
                                                Task.Run(() =>
                                                {
                                                    //默认密码支付
                                                    orderPayment.PassWord = password;
                                                    var defaultPay = Api.PayService.Pay(orderPayment);

                                                    Application.Current.Dispatcher.Invoke(new Action(() =>
                                                    {
                                                        if (defaultPay != null && defaultPay.Successed)
                                                        {
                                                            if (defaultPay.Data.State == EPaymentState.Success)
                                                            {
                                                                //完成支付
                                                                shuaxin(defaultPay.Data);
                                                                isRunning = false;
                                                            }
                                                            else
                                                            {
                                                                //重置状态
                                                                MessageCenter.ShowCautionMessage("支付失败：" + defaultPay.Data.Remark);
                                                                passWordView.TbPwd.Focus();
                                                                passWordView.TbPwd.SelectAll();

                                                                isRunning = false;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            MessageCenter.ShowCautionMessage("支付异常：" + defaultPay?.Message);
                                                            passWordView.TbPwd.Focus();
                                                            passWordView.TbPwd.SelectAll();

                                                            isRunning = false;
                                                        }

                                                        //关闭收银员操作界面
                                                        NavService.NavigateToPage<MovieNullView>(true);
                                                    }));

                                                });
                                            };
                                        }
                                    }
                                    else
                                    {
                                        MessageCenter.ShowCautionMessage("获取会员支付设置失败");
                                        isRunning = false;
                                    }

                                    break;

                                //一般默认支付都是这里
                                default:
                                    // Every id not handled above, including 100006 from
                                    // Cash_Click, pays with one background Pay call. The result is
                                    // applied on the UI thread, as in the password-free member
                                    // branch.
                                    Application.Current.Dispatcher.Invoke(new Action(() =>
                                    {
                                        PayingMovieView payingView = NavService.NavigateToPage<PayingMovieView>(true);
                                        Task.Run(() =>
                                        {
                                            //默认线下免密
                                            var defaultPay = Api.PayService.Pay(orderPayment);

                                            Application.Current.Dispatcher.Invoke(new Action(() =>
                                            {
                                                if (defaultPay != null && defaultPay.Successed)
                                                {
                                                    if (defaultPay.Data.State == EPaymentState.Success)
                                                    {
                                                        //完成支付
                                                        shuaxin(defaultPay.Data);
                                                        isRunning = false;
                                                    }
                                                    else
                                                    {
                                                        //重置状态
                                                        MessageCenter.ShowCautionMessage("支付失败：" + defaultPay.Data.Remark);
                                                        isRunning = false;
                                                    }
                                                }
                                                else
                                                {
                                                    MessageCenter.ShowCautionMessage("支付异常：" + defaultPay?.Message);
                                                    isRunning = false;
                                                }

                                                //关闭收银员操作界面
                                                NavService.NavigateToPage<MovieNullView>(true);
                                            }));

                                        });
                                    }));
                                    break;
                            }
                        }
                        catch (Exception e)
                        {
                            //关闭收银员操作界面
                            NavService.NavigateToPage<MovieNullView>(true);

                            //重置状态
                            isRunning = false;

                            // Any exception thrown while this block runs synchronously is logged
                            // with the order number and shown. Work that Task.Run or a callback
                            // starts later is not covered by this catch.
                            LogHelper.Log("【" + OrderInfo.OrderNo + "】支付失败：" + e.Message);
                            MessageCenter.ShowCautionMessage("支付失败：" + e.Message);
                        }

                    }));
                }
            }));
        }

        /// <summary>
        /// 支付成功
        /// </summary>
        private void PaySuccessed()
        {
            // Finishes a completed sale. The order detail is fetched first, because OrderId and
            // OrderInfo are cleared below. It then shows the success page, empties the shared
            // payment state, prints the receipt, clears the cart and tells the customer screen the
            // sale is paid.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                // Must run before OrderId is reset, or the detail would be requested for order 0.
                var orderResult = Api.OrderService.GetSaleOrderDetail(OrderId);

                //关闭收银员操作界面
                NavService.NavigateToPage<MovieNullView>(true);

                //显示支付完成界面
                PaySucceedView succeedView = NavService.NavigateToPage<PaySucceedView>(true);
                // The amount is taken before OrderInfo is set to null.
                succeedView.Set(OrderInfo.OrderAmount);

                // The payment list and the current payment are replaced with empty objects so the
                // next sale starts with no leftover payments or rows.
                Api.OrderService.paymentInfoModels = new List<PaymentInfoModel>();
                Api.PayService.CurrentPaymentInfoModel = new PaymentInfoModel();

                StackMultiPayResult.Children.Clear();

                OrderInfo = null;
                OrderId = 0;

                try
                {

                    // Dispatcher.Invoke passes exceptions thrown by the delegate back to the
                    // caller, so a printing exception reaches the catch below.
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                      
                            if (orderResult != null && orderResult.Successed)
                            {
                                IModelPropertyCollection orderProperties = new OrderPropertyCollection();
                                Api.PrinterSettingsService.Print(orderProperties, orderResult.Data, "OrderTemplate.xml");
                            }
                            else
                            {
                                MessageCenter.ShowCautionMessage("获取订单失败");
                            }
                    }));
                }
                catch (Exception )
                {
                    MessageCenter.ShowCautionMessage("订单完成，打印失败");
                }

                //推送：将保存购物车信息
                ErpEventCenter.SetShoppingCartClear();

                //通知副屏（感谢光临）
                Api.SecondScreenService.Info.InfoType = SecondType.Payed;
                // InfoType is set first, so the cart-change push tells the customer screen that
                // the sale is paid.
                ErpEventCenter.ChangeCart();
            }));
        }

        #region 语音播报
        /// <summary>
        /// 播报
        /// </summary>
        /// <param name="message"></param>
        public void PlayVoice(string message)
        {
            // Speaks only when voice output is on. The call is fire and forget on the thread pool,
            // so payments never wait for speech.
            if (Api.VoiceService.VoiceState)
            {
                Task.Run(() =>
                {
                    Api.VoiceService.SpeechSynthesis(message);
                });
            }
        }
        #endregion

        #region 取消，离开界面
        /// <summary>
        /// 取消按钮
        /// </summary>
        private void Close_Click(object sender, EventArgs e)
        {
            // Leaving is refused while some payments are recorded and a balance remains. For
            // example, an order of 50 with 30 paid leaves 20, so the cashier cannot go back.
            // Otherwise the order is dropped, rounding is allowed again and the cart is reloaded.
            if (OrderInfo.SurplusAmount > 0 && Api.OrderService.paymentInfoModels.Count() > 0)
            {
                MessageCenter.ShowCautionMessage("订单支付未完成，不允许返回");
            }
            else
            {
                CanSubZero = true;
                OrderInfo = null;
                OrderId = 0;

                ErpEventCenter.ReloadShopCart(true);

                NavService.NavigateToPage<PayNullView>(true);
            }
        }
        #endregion

        #region 现金支付
        /// <summary>
        /// 现金支付
        /// </summary>
        private void Cash_Click(object sender, EventArgs e)
        {
            // Cash has no button of its own, yet it still needs a 100006 entry in the
            // configuration loaded by GetPayWay.
            var paymentPayType = payWayConfigModels.Where(o => o.PayWayGroupBaseId == 100006).FirstOrDefault();
            if (paymentPayType != null)
            {
                PayWayClick(100006);
            }
            else
            {
                MessageCenter.ShowCautionMessage("请前往后台启用现金支付。 ");
            }
        }
        #endregion

        #region 免单
        /// <summary>
        /// 免单
        /// </summary>
        private void Free_Click(object sender, EventArgs e)
        {
            // Only an order with no payments can be made free, because a partly paid order is
            // refused. PayFreeView's callback gets true when the cashier confirms.
            FormatIncomeAmount();

            if (OrderInfo.PaymentAmount > 0)
            {
                MessageCenter.ShowCautionMessage("只能整单免单");
                return;
            }

            PayFreeView payFreeView = NavService.NavigateToPage<PayFreeView>(true);
            payFreeView.payFree_CallBack = (bool o) =>
            {
                if (o)
                {
                    // Task.Run lets the confirmation callback return first. The work then runs on
                    // the UI thread, because it navigates pages.
                    Task.Run(() =>
                    {
                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            PayingMovieView payingView = NavService.NavigateToPage<PayingMovieView>(true);

                            //免单
                            var result = Api.OrderService.FreeOrHangSaleOrder(EOrderBillType.NoMoney);
                            if (result != null && result.Successed)
                            {
                                // The id of the freed order is stored so PaySuccessed fetches and
                                // prints that order.
                                OrderId = result.Data.Id;

                                //订单状态为 已完成
                                PaySuccessed();
                            }
                            else
                            {
                                MessageCenter.ShowCautionMessage(result?.Message);

                                NavService.NavigateToPage<MovieNullView>(true);
                                // On failure the page is opened again, which runs Loaded with the
                                // current OrderId.
                                NavService.NavigateToPage<PayView>(true);
                            }

                        }));
                    });
                }
            };
        }
        #endregion

        #region 挂单
        /// <summary>
        /// 挂账
        /// </summary>
        private void Hang_Click(object sender, EventArgs e)
        {
            // Charging the order to an account needs a member on the cart. Apart from that and the
            // Hang bill type, the flow matches Free_Click.
            if (Api.OrderService.CurrentShoppingCartInfoModel.CurrentMemberInfo == null)
            {
                MessageCenter.ShowCautionMessage("会员信息不能为空");
                return;
            }

            FormatIncomeAmount();

            if (OrderInfo.PaymentAmount > 0)
            {
                MessageCenter.ShowCautionMessage("只能整单挂账");
                return;
            }

            PayFreeView payFreeView = NavService.NavigateToPage<PayFreeView>(true);
            payFreeView.payFree_CallBack = (bool o) =>
            {
                if (o)
                {
                    Task.Run(() =>
                    {
                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            PayingMovieView payingView = NavService.NavigateToPage<PayingMovieView>(true);

                            //挂账
                            var result = Api.OrderService.FreeOrHangSaleOrder(EOrderBillType.Hang);
                            if (result != null && result.Successed)
                            {
                                OrderId = result.Data.Id;

                                //订单状态为 已完成
                                PaySuccessed();
                            }
                            else
                            {
                                MessageCenter.ShowCautionMessage(result?.Message);

                                NavService.NavigateToPage<MovieNullView>(true);
                                NavService.NavigateToPage<PayView>(true);
                            }

                        }));

                    });
                }
            };
        }
        #endregion

        #region 输入框
        private void TbMoney_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
        }
        #endregion

        #region 抹零
        /// <summary>
        /// Rounding can be changed only before any payment. The server recalculates the order with
        /// the current IsSubZero value, and the amount box is reset to the new balance.
        /// </summary>
        private void SubZero_Click(object sender, RoutedEventArgs e)
        {
            if (OrderInfo.PaymentAmount > 0)
            {
                return;
            }

            var result = Api.OrderService.SetSubZero(IsSubZero);
            OrderInfo = result.Data;

            IncomeAmount = OrderInfo.SurplusAmount;
            MoneyDecimal.Amount = IncomeAmount.ToString("f2");
        }
        #endregion

        #region 获取view,当前view
        /// <summary>
        /// Pairs the layout, placed in "PayRegion", with this page, placed in "PayContent".
        /// </summary>
        public static object[] GetViews()
        {
            return new object[] {
                 new RegionView<PayLayout>("PayRegion","PayLayout"),
                 CurrentView(),
            };
        }

        /// <summary>
        /// Names the region and key under which this page is shown.
        /// </summary>
        public static object CurrentView()
        {
            return new RegionView<PayView>("PayContent", "PayView");
        }
        #endregion

        #region Property
        /// <summary>
        /// Holds the current sale order. The handlers in this class replace it with each updated
        /// order from the server and set it to null after PaySuccessed or Close_Click.
        /// </summary>
        public static DependencyProperty OrderInfoProperty = DependencyProperty.Register("OrderInfo", typeof(SaleOrderInfoModel), typeof(PayView), new PropertyMetadata(null));
        public SaleOrderInfoModel OrderInfo
        {
            get { return (SaleOrderInfoModel)GetValue(OrderInfoProperty); }
            set { SetValue(OrderInfoProperty, value); }
        }

        /// <summary>
        /// Holds the amount to collect next. It starts at the balance and is reset after each
        /// payment.
        /// </summary>
        public static DependencyProperty IncomeAmountProperty = DependencyProperty.Register("IncomeAmount", typeof(decimal), typeof(PayView), new PropertyMetadata(0m));
        public decimal IncomeAmount
        {
            get { return (decimal)GetValue(IncomeAmountProperty); }
            // Rounds to two decimals by formatting with "f2" and parsing back, so 12.346 is stored
            // as 12.35. A binding that writes the dependency property directly skips this
            // rounding.
            set { SetValue(IncomeAmountProperty, decimal.Parse(value.ToString("f2"))); }
        }

        public static DependencyProperty OrderAmountProperty = DependencyProperty.Register("OrderAmount", typeof(decimal), typeof(PayView), new PropertyMetadata(0m));
        public decimal OrderAmount
        {
            get { return (decimal)GetValue(OrderAmountProperty); }
            set { SetValue(OrderAmountProperty, value); }
        }

        public static DependencyProperty TotalDeductionAmountProperty = DependencyProperty.Register("TotalDeductionAmount", typeof(decimal), typeof(PayView), new PropertyMetadata(0m));
        public decimal TotalDeductionAmount
        {
            get { return (decimal)GetValue(TotalDeductionAmountProperty); }
            set { SetValue(TotalDeductionAmountProperty, value); }
        }

        public static DependencyProperty PurchaseAmountProperty = DependencyProperty.Register("PurchaseAmount", typeof(decimal), typeof(PayView), new PropertyMetadata(0m));
        public decimal PurchaseAmount
        {
            get { return (decimal)GetValue(PurchaseAmountProperty); }
            set { SetValue(PurchaseAmountProperty, value); }
        }

        public static DependencyProperty SubZeroProperty = DependencyProperty.Register("SubZero", typeof(decimal), typeof(PayView), new PropertyMetadata(0m));
        public decimal SubZero
        {
            get { return (decimal)GetValue(SubZeroProperty); }
            set { SetValue(SubZeroProperty, value); }
        }

        public static DependencyProperty ReceivedAmountProperty = DependencyProperty.Register("ReceivedAmount", typeof(decimal), typeof(PayView), new PropertyMetadata(0m));
        public decimal ReceivedAmount
        {
            get { return (decimal)GetValue(ReceivedAmountProperty); }
            set { SetValue(ReceivedAmountProperty, value); }
        }

        public static DependencyProperty OweAmountProperty = DependencyProperty.Register("OweAmount", typeof(decimal), typeof(PayView), new PropertyMetadata(0m));
        public decimal OweAmount
        {
            get { return (decimal)GetValue(OweAmountProperty); }
            set { SetValue(OweAmountProperty, value); }
        }

        /// <summary>
        /// Set by IncomeAmount_ValueChanged to the typed amount minus the balance, never below 0.
        /// </summary>
        public static DependencyProperty ChangeAmountProperty = DependencyProperty.Register("ChangeAmount", typeof(decimal), typeof(PayView), new PropertyMetadata(0m));
        public decimal ChangeAmount
        {
            get { return (decimal)GetValue(ChangeAmountProperty); }
            set { SetValue(ChangeAmountProperty, value); }
        }

        /// <summary>
        /// Loaded sets this from the "SubZero" config, and SubZero_Click sends it to SetSubZero.
        /// </summary>
        public static DependencyProperty IsSubZeroProperty = DependencyProperty.Register("IsSubZero", typeof(bool), typeof(PayView), new PropertyMetadata(false));
        public bool IsSubZero
        {
            get { return (bool)GetValue(IsSubZeroProperty); }
            set { SetValue(IsSubZeroProperty, value); }
        }

        /// <summary>
        /// Loaded resets it to false, SetScore receives it, and Score_Click inverts it once the
        /// order is saved or partly paid.
        /// </summary>
        public static DependencyProperty IsScoreProperty = DependencyProperty.Register("IsScore", typeof(bool), typeof(PayView), new PropertyMetadata(false));
        public bool IsScore
        {
            get { return (bool)GetValue(IsScoreProperty); }
            set { SetValue(IsScoreProperty, value); }
        }

        /// <summary>
        /// Defaults to true. Loaded ties it to OrderId being 0, and saving the order turns it off.
        /// </summary>
        public static DependencyProperty CanSubZeroProperty = DependencyProperty.Register("CanSubZero", typeof(bool), typeof(PayView), new PropertyMetadata(true));
        public bool CanSubZero
        {
            get { return (bool)GetValue(CanSubZeroProperty); }
            set { SetValue(CanSubZeroProperty, value); }
        }

        /// <summary>
        /// Loaded computes it from the deduction rule, the member's points and the promotion
        /// status.
        /// </summary>
        public static DependencyProperty CanScoreProperty = DependencyProperty.Register("CanScore", typeof(bool), typeof(PayView), new PropertyMetadata(false));
        public bool CanScore
        {
            get { return (bool)GetValue(CanScoreProperty); }
            set { SetValue(CanScoreProperty, value); }
        }

        /// <summary>
        /// Loaded copies the member's usable points here when a member is present.
        /// </summary>
        public static DependencyProperty UsableIntegralProperty = DependencyProperty.Register("UsableIntegral", typeof(decimal), typeof(PayView), new PropertyMetadata(0m));
        public decimal UsableIntegral
        {
            get { return (decimal)GetValue(UsableIntegralProperty); }
            set { SetValue(UsableIntegralProperty, value); }
        }
        #endregion

        private void Finish_Click(object sender, EventArgs e)
        {
        }



        #region 字符处理
        /// <summary>
        /// 格式化输入金额
        /// </summary>
        private void FormatIncomeAmount()
        {
            // Reads the box text on the UI thread. Empty text counts as 0, and other text is
            // converted with the current culture. For example, "12.5" becomes 12.50 through the
            // setter's rounding. PayView_PreviewKeyDown limits the keys to digits and one period.
            Application.Current.Dispatcher.Invoke(new Action(() =>
        {
            string incomeAmountStr = MoneyDecimal.TbMoney.Text;
            if (incomeAmountStr.EndsWith(".")) incomeAmountStr.Replace(".", "");
            if (incomeAmountStr == "") incomeAmountStr = "0";

            IncomeAmount = Convert.ToDecimal(incomeAmountStr);
        }));
        }
        #endregion

        //监听：交易结果查询
        public void TradeResultListener(PaymentInfoModel paymentInfo)
        {
            // Polling results may arrive off the UI thread, so they are handled through the
            // dispatcher. PaySuccess does nothing here. Closed and PayFail stop polling and
            // release the flag. NoPay, OverTime and OtherError only show a message and leave
            // polling and the flag as they are.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                switch (paymentInfo.TradeState)
                {
                    case ETradeState.PaySuccess:   //交易成功
                        return;

                    case ETradeState.Closed:

                        //重置状态
                        searchTradeService.IsTrade = false;
                        isRunning = false;

                        break;

                    case ETradeState.PayFail:    //交易失败

                        MessageCenter.ShowCautionMessage("支付失败");

                        //失败页面
                        searchTradeService.IsTrade = false;
                        isRunning = false;
                        // The failure page is opened here without a call to its Set method, unlike
                        // the failure paths in PayComplet.
                        NavService.NavigateToPage<PayFailView>(true);

                        break;

                    case ETradeState.NoPay:     //未支付

                        MessageCenter.ShowCautionMessage("未支付");

                        break;

                    case ETradeState.OverTime:   //支付超时
                        MessageCenter.ShowCautionMessage("支付超时");

                        break;

                    case ETradeState.OtherError:   //未知
                        MessageCenter.ShowCautionMessage("其它错误");

                        break;
                }
            }));
        }

        /// <summary>
        /// 输入框：跳转
        /// </summary>
        private void PayView_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Any key press first pulls focus to the amount box and selects its text, so typing
            // replaces the current amount.
            if (Keyboard.FocusedElement != MoneyDecimal.TbMoney)
            {
                Keyboard.Focus(MoneyDecimal.TbMoney);
                MoneyDecimal.TbMoney.SelectAll();
            }

            Key key = e.Key;
            // With an input method active, e.Key is ImeProcessed, so the key actually pressed is
            // taken from ImeProcessedKey.
            if (e.Key == Key.ImeProcessed)
            {
                key = e.ImeProcessedKey;
            }

            TextBox txt = e.OriginalSource as TextBox;
            if (txt != null)
            {
                //全部选中值
                string text = txt.Text;
                string selectedText = txt.SelectedText;

                // A period is blocked when the box is empty or all its text is selected, since
                // typing it would leave only ".". For example, "20.00" fully selected ignores ".".
                if ((text.Length < 1 || text == selectedText) && (e.Key == Key.OemPeriod || e.Key == Key.Decimal))
                {
                    e.Handled = true;
                }
                // Any key pressed with Shift held is swallowed.
                bool IsShiftDown = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
                if (IsShiftDown)
                {
                    e.Handled = true;
                }
                else
                {
                    //小数点是否存在
                    if (txt.Text.Contains(".") && (e.Key == Key.Decimal || e.Key == Key.OemPeriod))
                    {
                        e.Handled = true;
                    }
                    // Only digits, Delete, Backspace, Enter and the period keys pass. The
                    // ImeProcessed check lets input method keys through. Any other key is a pay-page
                    // key (X cash, J code, K card); Esc, F1, F8 and F11 the main window has already
                    // raised through IsGlobalHotKey.
                    if (((e.Key < Key.D0 || e.Key > Key.D9) && (e.Key < Key.NumPad0 || e.Key > Key.NumPad9))
                        && e.Key != Key.Delete && e.Key != Key.Back && e.Key != Key.Return &&
                        e.Key != Key.Decimal && e.Key != Key.ImeProcessed && e.Key != Key.OemPeriod)
                    {
                        e.Handled = true;
                        if (key != Key.Escape && key != Key.F1 && key != Key.F8 && key != Key.F11) Api.HotkeyService.IsHotkey(key);
                    }
                }
            }
        }

        /// <summary>
        /// 同步消费客显
        /// </summary>
        private void SyncSecondScreen()
        {
            // Nothing is sent when the customer display is off. A customer screen gets the paid,
            // remaining and change amounts plus the payment list through the shared Info and a
            // cart-change push. Any other display type gets only the remaining amount as a total
            // over the serial line. OrderInfo must not be null here.
            if (!Api.SecondScreenService.IsOn) return;
            if (Api.SecondScreenService.ScreenType == CustomerScreenType.SecondScreenForCustomer)
            {
                var info = Api.SecondScreenService.Info;
                info.InfoType = SecondType.Paying;
                info.PaymentAmount = OrderInfo.PaymentAmount;
                info.SurplusAmount = OrderInfo.SurplusAmount;
                info.FindOutAmount = OrderInfo.FindOutAmount;
                info.paymentInfoModels = Api.OrderService.paymentInfoModels;

                ErpEventCenter.ChangeCart();
            }
            else
            {
                Api.SerialService.SentMsgToEscPos(OrderInfo.SurplusAmount, EscCmdType.Total);
            }
        }

        /// <summary>
        /// 页面是否存在
        /// </summary>
        public bool IsAlive { get; set; }

        /// <summary>
        /// 回调：WQ3 支付结果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="PayResult"></param>
        public void PosEventCenter_WQ3PayResult(object sender, object PayResult)
        {
            // Ignored while the page is not shown. The result's ResultState is parsed as a bool.
            // On success the server is told the current payment succeeded, and the updated payment
            // it returns is applied through shuaxin.
            if (!IsAlive) return;

            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                var payResultModel = (PayResultModel)PayResult;

                //是否支付成功
                if (bool.Parse(payResultModel.ResultState))
                {
                    string PaymentNo = Api.PayService.CurrentPaymentInfoModel.PaymentNo;
                    EquipmentNotifyModel equipmentModel = new EquipmentNotifyModel();
                    equipmentModel.PaymentNo = PaymentNo;
                    equipmentModel.State = EPaymentState.Success;

                    // If this call fails, nothing is applied and no message is shown, but
                    // isRunning is still released below.
                    var result = Api.PayService.EquipmentNotify(equipmentModel);
                    if (result != null && result.Successed)
                    {
                        var paymentInfoModel = result.Data;

                        shuaxin(paymentInfoModel);
                    }
                }
                else if (payResultModel.ResultCode == "02")
                {
                    //取消支付
                    NavService.NavigateToPage<MovieNullView>(true);
                    MessageCenter.ShowCautionMessage("交易取消");
                    // After a cancel the page is opened again so the cashier can choose another
                    // method.
                    NavService.NavigateToPage<PayView>(true);
                }
                else
                {
                    //支付失败
                    NavService.NavigateToPage<MovieNullView>(true);
                    PayFailView failView = NavService.NavigateToPage<PayFailView>(true);
                    if (!string.IsNullOrEmpty(payResultModel.ResultMessage))
                    {
                        failView.Set(EPaymentOrderType.Sale, payResultModel.ResultMessage);
                    }
                }

                // Runs after every branch, so each terminal result releases the payment lock.
                isRunning = false;
            }));
        }

        /// <summary>
        /// 回调：快捷键支付（刷卡）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="quickPaymentType"></param>
        public void PosEventCenter_QuickCardPayment(object sender, object quickPaymentType)
        {
            // Returns early while a payment is running. PayWayClick checks this again under its
            // lock. Without a 900002 entry in the configuration nothing happens and no message is
            // shown.
            if (!IsAlive) return;
            if (isRunning) return;

            var paymentPayType = payWayConfigModels.Where(o => o.PayWayGroupBaseId == 900002).FirstOrDefault();
            if (paymentPayType != null)
            {
                PayWayClick(900002);
            }
        }

        /// <summary>
        /// 回调：快捷键支付（扫码）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="quickPaymentType"></param>
        public void PosEventCenter_QuickCodePayment(object sender, object quickPaymentType)
        {
            // Works the same way for 900001: it does nothing when the page is hidden, a payment is
            // running or the method is not configured.
            if (!IsAlive) return;
            if (isRunning) return;

            var paymentPayType = payWayConfigModels.Where(o => o.PayWayGroupBaseId == 900001).FirstOrDefault();
            if (paymentPayType != null)
            {
                PayWayClick(900001);
            }
        }

        #region 属性改变

        /// <summary>
        /// Change is the typed amount minus the balance, never below 0. With a balance of 37.20,
        /// typing 50 gives 12.80 and typing 20 gives 0.
        /// </summary>
        private void IncomeAmount_ValueChanged(object sender, decimal e)
        {
            if (OrderInfo != null)
            {
                decimal changeAmount = e - OrderInfo.SurplusAmount;
                if (changeAmount > 0)
                {
                    ChangeAmount = changeAmount;
                }
                else
                {
                    ChangeAmount = 0;
                }
            }
        }

        /// <summary>
        /// Once the order is saved or partly paid, points cannot change, so IsScore is inverted and
        /// the order is left as is. Otherwise the server recalculates the order with points, and
        /// the amount box is reset to the new balance.
        /// </summary>
        private void Score_Click(object sender, RoutedEventArgs e)
        {
            if (OrderId > 0 || OrderInfo.PaymentAmount > 0)
            {
                IsScore = !IsScore;
                return;
            }

            var result = Api.OrderService.SetScore(IsScore);
            OrderInfo = result.Data;

            IncomeAmount = OrderInfo.SurplusAmount;
            MoneyDecimal.Amount = IncomeAmount.ToString("f2");
        }
        #endregion

    }
}
