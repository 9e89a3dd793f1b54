/*
 * Takes sales through checkout and payment the way the pay screen does. It checks the outcome in
 * order states, payment results and the server's stored stock and balances. Checkout fills the
 * shared cart service, settles it and prices the order without creating it; CreateOrder then
 * creates it, and Pay sends one payment of a chosen pay way against it. The three helpers must run
 * in that order, and MemberJobTests uses them too. Dispose reloads the seed after each test,
 * because sales change stock and balances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Newtonsoft.Json.Linq;
using PosApiServer;
using Raldalin.Pay.Models;
using Raldalin.Pay.PayEnum;
using Raldalin.Pay.SocketServices;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using Xunit;

namespace Raldalin.RetailPos.Tests
{
    /// <summary>A sale goes cart → OrderService → PayService as PayView does it.</summary>
    [Collection("pos")]
    public class PayJobTests : IDisposable
    {
        /// <summary>
        /// Seed SKU ids and member ids used by the tests.
        /// </summary>
        private const long Cola = 50011, Gum = 50041, Shirt = 50021, Eve = 3001, Frank = 3002;
        /// <summary>
        /// Pay way ids sent as PayWayGroupBaseId.
        /// </summary>
        private const long Cash = 100006, Scan = 100000, MemberBalance = 100001, ShopCard = 100003, Terminal = 900001;
        private readonly PosServerFixture pos;

        public PayJobTests(PosServerFixture pos) => this.pos = pos;

        /// <summary>Sales change stock and balances: the next test starts from the seed again.</summary>
        public void Dispose() => pos.Server.LoadSeed(ApiServer.DefaultSeedPath);

        /// <summary>Fills the cart as the cart page does and settles it; then PayView's Loaded: pay ways, the priced order.</summary>
        internal static SaleOrderInfoModel Checkout(PosServerFixture pos, long? memberId, params (long Sku, decimal Num)[] lines)
        {
            // LogIn writes the registration file and logs in as the shop owner before the cart is
            // touched.
            pos.LogIn();
            var cart = Api.ShoppingCartService;
            // The cart service is static and shared, so its confirmed lines, member and guide are
            // reset before the new lines go in.
            cart.ShoppingCartItemRequestModels = new List<ShoppingCartItemRequestModel>();
            // A null member id sells with no member; otherwise the member is looked up and
            // attached, so member prices and points apply to the sale.
            cart.CurrentMemberInfo = memberId == null ? null : Api.MemberService.FindMemberById(memberId.Value).Data;
            cart.CurrentGuideInfo = null;
            foreach (var (sku, num) in lines)
            {
                Assert.True(cart.AddShoppingCartItem(new ShoppingCartItemRequestModel { ProductSkuId = sku, Num = num, ProductType = EOrderProductType.Normal }).Successed);
                // The cart is re-priced after each added line, as the cart page does.
                Assert.True(cart.SaleOrder().Successed);
            }
            // Settlement with 0 passes no whole-order amount, so the cart's own price stands.
            Assert.True(cart.Settlement(0).Successed);
            // Round-off and points are flags on the shared order service; clearing them keeps one
            // test's choice from pricing the next sale.
            Api.OrderService.IsSubZero = false;
            Api.OrderService.IsScore = false;
            // The pay way config is fetched before the order is priced, as the pay screen's load
            // does.
            Assert.True(Api.PayService.GetPayWayConfig().Successed);
            // false prices the order without creating it; the returned model carries the amounts,
            // and the order gets created only by CreateOrder.
            var priced = Api.OrderService.CreateSaleOrder(false);
            Assert.True(priced.Successed, priced.Message);
            return priced.Data;
        }

        /// <summary>PayView's PayWayClick: the order is created at the first payment.</summary>
        internal static SaleOrderInfoModel CreateOrder()
        {
            // true creates the order on the server, which gives it the Id that payments refer to.
            var created = Api.OrderService.CreateSaleOrder(true);
            Assert.True(created.Successed, created.Message);
            return created.Data;
        }

        internal static OperateResult<PaymentInfoModel> Pay(SaleOrderInfoModel order, decimal amount, long payWay, Action<OrderPaymentModel> more = null)
        {
            // A sale payment of the given amount and pay way; the optional action sets extra
            // fields, such as a password, a card id or trade flags, before it is sent.
            var payment = new OrderPaymentModel { OrderId = order.Id, OrderType = EPaymentOrderType.Sale, PaymentAmount = amount, PayWayGroupBaseId = payWay };
            more?.Invoke(payment);
            return Api.PayService.Pay(payment);
        }

        private JObject Stored(string table, long id) =>
            pos.Server.Snapshot()[table].OfType<JObject>().Single(o => (long)o["Id"] == id);

        /// <summary>
        /// Finds the SKU among the Skus of all products in the server snapshot and reads its stored
        /// stock.
        /// </summary>
        private decimal Stock(long sku) =>
            pos.Server.Snapshot()["products"].SelectMany(p => p["Skus"]).Single(s => (long)s["Id"] == sku).Value<decimal>("Stock");

        /// <summary>
        /// Reads the state back from the server's order detail rather than from a payment result.
        /// </summary>
        private static EOrderState StateOf(long orderId) => Api.OrderService.GetSaleOrderDetail(orderId).Data.State;

        [Fact]
        public void CashWithChangeClosesTheOrderAndTakesTheStock()
        {
            // Stock is read before the sale, so the test compares differences rather than seed
            // figures.
            decimal colas = Stock(Cola), shirts = Stock(Shirt);
            Checkout(pos, null, (Cola, 2), (Shirt, 1));
            var order = CreateOrder();
            // Two colas at 3.50 and one shirt at 59.00: 7.00 + 59.00 = 66.00.
            Assert.Equal(66.00m, order.OrderAmount);
            Assert.Contains(Api.PayService.GetPayWayConfig().Data, w => w.PayWayGroupBaseId == Cash);

            // A 20.00 cash payment leaves 46.00 unpaid: the order is only partly paid, and no
            // stock is taken yet.
            var part = Pay(order, 20m, Cash);
            Assert.Equal(EPaymentState.Success, part.Data.State);
            Assert.Equal(EOrderState.PartialPayment, part.Data.SaleOrder.State);
            Assert.Equal(colas, Stock(Cola));

            // Cash above the rest is accepted: of the 100.00 tendered only 46.00 is booked as
            // paid, 54.00 is the change, and nothing is left to pay.
            var rest = Pay(order, 100m, Cash);
            Assert.True(rest.Successed, rest.Message);
            // The pay service keeps the last payment result as CurrentPaymentInfoModel.
            Assert.Same(rest.Data, Api.PayService.CurrentPaymentInfoModel);
            Assert.Equal(46.00m, rest.Data.PaymentAmount);
            Assert.Equal(EOrderState.Complete, rest.Data.SaleOrder.State);
            Assert.Equal(0m, rest.Data.SaleOrder.SurplusAmount);
            Assert.Equal(54.00m, rest.Data.SaleOrder.FindOutAmount);
            // The order detail lists both payments in the order they were made.
            Assert.Equal(new[] { 20m, 46m }, Api.OrderService.GetSaleOrderDetail(order.Id).Data.PaymentDetails.Select(p => p.PaymentAmount));
            // Stock is taken only once the order completes.
            Assert.Equal(colas - 2, Stock(Cola));
            Assert.Equal(shirts - 1, Stock(Shirt));
            // A completed order refuses any further payment.
            Assert.False(Pay(order, 1m, Cash).Successed);
        }

        /// <summary>
        /// The first case pays 1000 by scan for a one-cola order; unlike cash, a scan payment above
        /// the unpaid amount is refused. The second case pays 1 with way 100002.
        /// </summary>
        [Theory]
        [InlineData(Scan, 1000)]
        [InlineData(100002, 1)]
        public void PaymentsAboveTheUnpaidAmountOrOfWaysNotEnabledAreRefused(long payWay, decimal amount)
        {
            Checkout(pos, null, (Cola, 1));
            var order = CreateOrder();
            var result = Pay(order, amount, payWay);
            Assert.False(result.Successed);
            // A refusal carries a message and leaves the order unpaid.
            Assert.False(string.IsNullOrEmpty(result.Message));
            Assert.Equal(EOrderState.NoPay, StateOf(order.Id));
        }

        /// <summary>Polls the payment as PayView does after the scan page, until PayCompleted tells the outcome.</summary>
        private static bool PollUntilCompleted(long paymentId, List<ETradeState> heard)
        {
            // The outcome is set by the PayCompleted handler and read only after done is
            // signalled.
            bool? completed = null;
            var done = new ManualResetEventSlim();
            EventHandler<bool> onCompleted = (s, paid) => { completed = paid; done.Set(); };
            SearchTradeService.TradeResultListener onTrade = p => heard.Add(p.TradeState);
            // Both events are static, so the handlers are removed in finally; left attached, they
            // would keep firing in later tests.
            ErpEventCenter.PayCompleted += onCompleted;
            SearchTradeService.tradeResultListener += onTrade;
            try
            {
                // Polls every 20 ms and stops after 300 ms, so an unpaid trade ends quickly, while
                // the test waits up to 10 seconds for PayCompleted.
                var search = new SearchTradeService { IsTrade = true, Interval = TimeSpan.FromMilliseconds(20), Timeout = TimeSpan.FromMilliseconds(300) };
                search.ListenOutTradeResult(paymentId);
                Assert.True(done.Wait(TimeSpan.FromSeconds(10)));
                // completed is set whenever done is, so Value cannot be empty here.
                return completed.Value;
            }
            finally
            {
                ErpEventCenter.PayCompleted -= onCompleted;
                SearchTradeService.tradeResultListener -= onTrade;
            }
        }

        [Fact]
        public void ScanToPayIsAnsweredUnpaidUntilTheProviderPays()
        {
            Checkout(pos, null, (Cola, 2));
            var order = CreateOrder();
            // NeedTrade with BeScan starts a trade with the provider: the payment is accepted but
            // stays in progress, and it has a trade number to poll.
            var waiting = Pay(order, order.SurplusAmount, Scan, p => { p.NeedTrade = true; p.TradeType = EPayEasyType.BeScan; });
            Assert.True(waiting.Successed, waiting.Message);
            Assert.Equal(EPaymentState.DuringThePayment, waiting.Data.State);
            Assert.False(string.IsNullOrEmpty(waiting.Data.CrmTrade.TradeNo));

            var heard = new List<ETradeState>();
            // The provider has not been paid, so the poll reports a single NoPay, PayCompleted
            // reports false, and the order stays unpaid.
            Assert.False(PollUntilCompleted(waiting.Data.Id, heard));
            Assert.Equal(ETradeState.NoPay, Assert.Single(heard));
            Assert.Equal(EOrderState.NoPay, StateOf(order.Id));

            // The test server marks the payment paid by the provider; the next poll then completes
            // the payment and the order.
            pos.Server.ProviderPays(waiting.Data.Id);
            Assert.True(PollUntilCompleted(waiting.Data.Id, heard));
            Assert.Equal(EPaymentState.Success, Api.PayService.CurrentPaymentInfoModel.State);
            Assert.Equal(EOrderState.Complete, StateOf(order.Id));
        }

        [Fact]
        public void TerminalPayIsAnsweredCancelledUnlessTheTerminalTakesTheMoney()
        {
            // PayView's 900001 branch: the newest paired terminal must be connected; the SDK lists its stand-in terminal.
            var device = RaldalinSocketServer.RaldalinSocketClientModel.OrderByDescending(x => x.UpDateTime).First(x => x.SessionState);
            Assert.True(RaldalinSocketServer.IsSocketConnection(device.SocketObj));
            // The connected device's socket object is the test terminal, which records the
            // requests it receives and answers with NextAnswer.
            var terminal = (StandInTerminal)device.SocketObj;
            var answers = new List<PayResultModel>();
            // PayResult hands back the terminal's answer as an object; each answer is collected in
            // order.
            EventHandler<object> onResult = (s, r) => answers.Add((PayResultModel)r);
            ErpEventCenter.PayResult += onResult;
            try
            {
                Checkout(pos, null, (Shirt, 1));
                var order = CreateOrder();
                // The server registers the payment, the terminal takes the trade.
                void PayOnTerminal()
                {
                    // With NeedTrade false the server only registers the payment, and its trade
                    // number goes to the terminal as the serial number.
                    var payment = Pay(order, order.OrderAmount, Terminal, p => p.NeedTrade = false);
                    Assert.True(payment.Successed, payment.Message);
                    // The amount is sent as text with two decimals, so 59 becomes "59.00".
                    RaldalinSocketServer.StartPay(new RaldalinSocketSendModel { Type = RaldalinSocketSendType.PayStart, DeviceNo = device.DeviceNo, DeviceType = device.DeviceType },
                        new RaldalinPayModel { TradeType = "01", Payment = "03", SerialNo = payment.Data.CrmTrade.TradeNo, Amount = order.OrderAmount.ToString("f2") });
                }

                PayOnTerminal();
                // The terminal's first answer is a decline: one result with code "02" and state
                // false, and the order remains unpaid.
                Assert.Equal("02", answers.Single().ResultCode);
                Assert.False(bool.Parse(answers.Single().ResultState));
                Assert.Equal("59.00", terminal.Received.Last().Amount);
                Assert.Equal(EOrderState.NoPay, StateOf(order.Id));

                // Setting NextAnswer makes the terminal accept the next trade.
                terminal.NextAnswer = new PayResultModel { ResultState = "True", ResultCode = "00" };
                PayOnTerminal();
                Assert.True(bool.Parse(answers.Last().ResultState));
                // EquipmentNotify reports the current payment's success by its payment number, and
                // its result shows the order complete.
                var notified = Api.PayService.EquipmentNotify(new EquipmentNotifyModel { PaymentNo = Api.PayService.CurrentPaymentInfoModel.PaymentNo, State = EPaymentState.Success });
                Assert.True(notified.Successed, notified.Message);
                Assert.Equal(EOrderState.Complete, notified.Data.SaleOrder.State);
            }
            finally
            {
                // PayResult is static, so the handler is removed even when an assert fails.
                ErpEventCenter.PayResult -= onResult;
            }
        }

        [Fact]
        public void MemberStoredValueNeedsThePayPasswordAndTakesTheBalance()
        {
            Checkout(pos, Frank, (Shirt, 2));
            // Score_Click: Frank's 300 points, 100 a yuan, take 3.00 off; the receipt's figures add up to what he owes.
            var scored = Api.OrderService.SetScore(true).Data;
            // Frank buys two shirts at 59.00, which is 118.00. The automatic offer takes 18.00 and
            // 300 points take 3.00, so 118 - 18 - 3 = 97.00.
            Assert.Equal((97.00m, 300m, 3.00m, 18.00m), (scored.OrderAmount, scored.DeductionIntegral, scored.IntegralDeductionAmount, scored.AutomaticPreferentialAmount));
            Assert.Equal(scored.OrderAmount, scored.ProductTotalAmount - scored.AutomaticPreferentialAmount - scored.ManualPreferentialAmount - scored.IntegralDeductionAmount);
            var order = CreateOrder();
            // Frank's pay setting is not password-free, so a member balance payment is checked
            // against his pay password.
            Assert.False(Api.MemberService.GetMemberPaySetting(Frank).Data.IsDensityFree);

            // A wrong password is refused and leaves both the 500.00 balance and the 300 points
            // untouched.
            var wrong = Pay(order, order.OrderAmount, MemberBalance, p => p.PassWord = "0000");
            Assert.False(wrong.Successed);
            Assert.Equal(500.00m, Stored("members", Frank).Value<decimal>("UsableBalance"));
            Assert.Equal(300m, Stored("members", Frank).Value<decimal>("UsableIntegral"));

            // The right password pays 97.00 from the balance, leaving 403.00, and the points used
            // for the deduction are spent.
            var paid = Pay(order, order.OrderAmount, MemberBalance, p => p.PassWord = "8888");
            Assert.True(paid.Successed, paid.Message);
            Assert.Equal(EOrderState.Complete, paid.Data.SaleOrder.State);
            Assert.Equal(500.00m - order.OrderAmount, Stored("members", Frank).Value<decimal>("UsableBalance"));
            Assert.Equal(0m, Stored("members", Frank).Value<decimal>("UsableIntegral"));
        }

        [Fact]
        public void ShopCardOfTheMemberPaysFromItsBalance()
        {
            // Four colas for Eve: 4 × 3.50 = 14.00.
            Checkout(pos, Eve, (Cola, 4));
            var order = CreateOrder();
            // ShopPayModule: the card is found by number and must be bound, usable here and the cart member's.
            var card = Api.MemberService.FindMemberShipCardByCardNo("60001").Data;
            Assert.Equal(EMemberShipCardBindingState.Binding, card.BindingState);
            // Store ids are held as text; 101 is the fixture's registered store.
            Assert.Contains("101", card.StoreIds);
            // The card's mobile matches that of the member attached to the cart.
            Assert.Equal(Api.OrderService.CurrentShoppingCartInfoModel.CurrentMemberInfo.MobilePhone, card.MobilePhone);

            var othersCard = Api.MemberService.FindMemberShipCardByCardNo("60002").Data;
            // Paying this order with card 60002 is refused.
            Assert.False(Pay(order, order.OrderAmount, ShopCard, p => p.MerberCardId = othersCard.Id).Successed);

            var paid = Pay(order, order.OrderAmount, ShopCard, p => p.MerberCardId = card.Id);
            Assert.True(paid.Successed, paid.Message);
            Assert.Equal(EOrderState.Complete, paid.Data.SaleOrder.State);
            // The card loses exactly the 14.00 order amount.
            Assert.Equal(card.CardBalance - order.OrderAmount, Stored("memberShipCards", card.Id).Value<decimal>("CardBalance"));
        }

        [Theory]
        [InlineData(EOrderBillType.NoMoney)]
        [InlineData(EOrderBillType.Hang)]
        public void FreeOrOnAccountOrderClosesWithoutPayment(EOrderBillType billType)
        {
            // Stock is read before both checkouts, so a refused first attempt would show if it
            // took any.
            decimal gums = Stock(Gum);
            Checkout(pos, null, (Gum, 3));
            // Without a member, putting the sale on account is refused, whichever billType the
            // case tests.
            Assert.False(Api.OrderService.FreeOrHangSaleOrder(EOrderBillType.Hang).Successed);

            Checkout(pos, Eve, (Gum, 3));
            // With Eve attached, both bill types close the order with nothing paid. On account
            // leaves the whole amount unpaid and flags it; free leaves nothing unpaid.
            var result = Api.OrderService.FreeOrHangSaleOrder(billType);
            Assert.True(result.Successed, result.Message);
            Assert.Equal(EOrderState.Complete, result.Data.State);
            Assert.Equal(0m, result.Data.PaymentAmount);
            Assert.Equal(billType == EOrderBillType.Hang ? result.Data.OrderAmount : 0m, result.Data.SurplusAmount);
            Assert.Equal(billType == EOrderBillType.Hang, result.Data.IsGuaZhang);
            // Stock falls by three only once, from the second checkout.
            Assert.Equal(gums - 3, Stock(Gum));
        }

        [Fact]
        public void RoundOffTakesTheCentsOffTheAmountToPay()
        {
            Checkout(pos, null, (Cola, 1), (Gum, 1));
            // 3.50 + 2.00 = 5.50; round-off drops the 0.50 and the order costs 5.00.
            var rounded = Api.OrderService.SetSubZero(true);
            Assert.True(rounded.Successed, rounded.Message);
            Assert.Equal(5.00m, rounded.Data.OrderAmount);
            Assert.Equal(0.50m, rounded.Data.WipeZeroAmount);

            var order = CreateOrder();
            // Round-off is switched back off on the shared service after the order is created; the
            // created order still has the rounded 5.00 to pay.
            Api.OrderService.SetSubZero(false);
            Assert.Equal(5.00m, order.SurplusAmount);
            // One 5.00 cash payment completes it.
            Assert.Equal(EOrderState.Complete, Pay(order, 5m, Cash).Data.SaleOrder.State);
        }
    }
}
