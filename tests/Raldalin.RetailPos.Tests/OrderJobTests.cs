/*
 * Drives the order services after a sale against the fixture's server, the way the order, refund
 * and mini-app pages do. Each test logs in, then either makes cash sales through PayJobTests'
 * helpers or uses the seed's three mini-app orders. It checks listing, detail, refunds, pickup,
 * delivery, cancelling and the broker's new-order alerts. Refunds take two calls, one to price and
 * one to send. Tests change orders, stock and balances, so Dispose reloads the seed after each
 * one. Tests of the "pos" collection share one server, and xUnit runs them one at a time.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using PosApiServer;
using RabbitMQ.Client;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using Raldalin.RetailPos.UI;
using Xunit;

namespace Raldalin.RetailPos.Tests
{
    /// <summary>Orders after the sale, as the order pages, the refund pages and the mini-app pages call the services.</summary>
    [Collection("pos")]
    public class OrderJobTests : IDisposable
    {
        /// <summary>
        /// Sku ids and the id of the payment way passed to Pay. The asserts below fix the prices:
        /// two colas pay 7.00, so one is 3.50, and two colas with a shirt come to 66.00, which puts
        /// the shirt at 59.00.
        /// </summary>
        private const long Cola = 50011, Shirt = 50021, Cash = 100006;
        // Mini-app orders of the seed, paid on the phone or not: paid pickup (code 861234), paid delivery (59.00 and 5.00 fee), unpaid pickup.
        private const long PickUpOrder = 9001, DeliveryOrder = 9002, UnpaidOrder = 9003;
        /// <summary>
        /// One server serves the whole "pos" collection. xUnit makes a new instance of this class
        /// for every test, so the constructor and Dispose run around each test.
        /// </summary>
        private readonly PosServerFixture pos;

        public OrderJobTests(PosServerFixture pos)
        {
            this.pos = pos;
            // StoreQuery reads the store id from the login, so each test logs in first.
            pos.LogIn();
            // The message broker runs on this machine, beside the stand-in. Set before any test method that uses MqHelper is
            // compiled: its connection factory reads the host as the type is set up.
            SettingHelper.Setting.MqServer = SettingHelper.Setting.Server;
        }

        /// <summary>Refunds and mini-app steps change orders, stock and balances: the next test starts from the seed again.</summary>
        public void Dispose() => pos.Server.LoadSeed(ApiServer.DefaultSeedPath);

        /// <summary>A sale paid in cash as the cart and pay pages make it.</summary>
        private SaleOrderInfoModel PaidInCash(params (long Sku, decimal Num)[] lines)
        {
            // Checkout fills the cart with the lines, CreateOrder makes the order, and Pay settles
            // its whole SurplusAmount in cash. The detail read back carries the line ids and
            // prices that the refund helpers need.
            PayJobTests.Checkout(pos, null, lines);
            var order = PayJobTests.CreateOrder();
            Assert.True(PayJobTests.Pay(order, order.SurplusAmount, Cash).Successed);
            return Api.OrderService.GetSaleOrderDetail(order.Id).Data;
        }

        /// <summary>
        /// Reads stock from the server's current data rather than through the program, so it shows
        /// what a sale or refund really changed. Single fails the test if the sku is missing or
        /// appears twice.
        /// </summary>
        private decimal Stock(long sku) =>
            pos.Server.Snapshot()["products"].SelectMany(p => p["Skus"]).Single(s => (long)s["Id"] == sku).Value<decimal>("Stock");

        /// <summary>OrderView's query: the store's orders of a day from this kind of till, by state.</summary>
        private static GetSaleOrderRequestModel StoreQuery(DateTime day, EOrderType type) => new GetSaleOrderRequestModel
        {
            Page = 1, PageSize = 12, StoreId = Api.LoginService.CurrentLoginUserInfo.Store.Id, StartTime = day, EndTime = day, SaleType = EOrderSaleType.Retail,
            SaleProductType = EOrderSaleProductType.Exist, MachineType = EMachineType.PC, Type = type, State = type == EOrderType.Sale ? EOrderState.Complete : (EOrderState?)null,
        };

        /// <summary>
        /// A failed list call fails the test with the server's message, instead of a null reference
        /// on Data.
        /// </summary>
        private static long[] Ids(GetSaleOrderRequestModel query)
        {
            var page = Api.OrderService.GetSaleOrderList(query);
            Assert.True(page.Successed, page.Message);
            return page.Data.Data.Select(o => o.Id).ToArray();
        }

        /// <summary>OrderRefundDetailView.Refund_Click: every line of the order at its whole quantity.</summary>
        private static SaleRefundModel WholeOrder(SaleOrderInfoModel order) => new SaleRefundModel
        {
            OrderType = EPaymentOrderType.Sale, OrderId = order.Id, OrderNo = order.OrderNo, RefundAmount = order.OrderAmount,
            RefundProducts = order.Details.Select(d => new OrderRefundDetailsDto
            {
                OrderDetailsId = d.Id, ProductSkuId = d.ProductSkuId, ProductName = d.ProductName, ReturnNum = d.TotalNum, ReturnPrice = d.RetailPrice,
                RefundReason = "整单退款", RefundStockType = EOrderRefundStockType.Warehousing,
            }).ToList(),
        };

        /// <summary>OrderRefundMethodView: Set prices the refund (IsCalculation), Enter_Click sends it with the picked way.</summary>
        private static OperateResult<RefundOrderReturnModel> Refund(SaleRefundModel refund, EOrderRefundType way)
        {
            // In the pricing pass the server only works out the refund. If it refuses here, for
            // example because too many units are returned, that result goes back without a second
            // call.
            refund.IsCalculation = true;
            var priced = Api.OrderService.Refund(refund);
            if (!priced.Successed) return priced;
            // The same model is sent again, this time for real and with the chosen way, so
            // IsCalculation is left false afterwards.
            refund.IsCalculation = false;
            refund.RefundType = way;
            return Api.OrderService.Refund(refund);
        }

        [Fact]
        public void TodaysOrdersAreListedAndFoundByNumber()
        {
            var first = PaidInCash((Cola, 1));
            var second = PaidInCash((Shirt, 1));

            // Orders come back newest first, so the second sale is listed ahead of the first.
            Assert.Equal(new[] { second.Id, first.Id }, Ids(StoreQuery(DateTime.Now.Date, EOrderType.Sale)));
            var byNumber = StoreQuery(DateTime.Now.Date, EOrderType.Sale);
            byNumber.OrderNo = first.OrderNo;
            Assert.Equal(new[] { first.Id }, Ids(byNumber));
            // A day with no sales gives an empty page, not a failure.
            Assert.Empty(Ids(StoreQuery(DateTime.Now.Date.AddDays(-1), EOrderType.Sale)));

            // OrderMiniView: the mini-app orders of the day, picked up or delivered, by state.
            var mini = new GetSaleOrderRequestModel
            {
                StoreId = 101, StartTime = new DateTime(2024, 1, 6), EndTime = new DateTime(2024, 1, 6), SaleType = EOrderSaleType.Online,
                SaleProductType = EOrderSaleProductType.Exist, Type = EOrderType.Sale, MachineType = EMachineType.SmallApp, DeliveryMethod = EOrderDeliveryType.SelfMention,
            };
            // With no state filter, both pickup orders are listed, newest id first. Filtering by
            // NotYetShipped drops the unpaid one, and switching to delivery finds only the paid
            // delivery order.
            Assert.Equal(new[] { UnpaidOrder, PickUpOrder }, Ids(mini));
            mini.State = EOrderState.NotYetShipped;
            Assert.Equal(new[] { PickUpOrder }, Ids(mini));
            mini.DeliveryMethod = EOrderDeliveryType.Delivery;
            Assert.Equal(new[] { DeliveryOrder }, Ids(mini));
        }

        [Fact]
        public void AnOrderIsReadByIdAndTheLastReceiptIsTheTillsNewestOrder()
        {
            var first = PaidInCash((Cola, 2));
            var last = PaidInCash((Shirt, 1));

            var detail = Api.OrderService.GetSaleOrderDetail(first.Id);
            Assert.True(detail.Successed, detail.Message);
            Assert.Equal(first.OrderNo, detail.Data.OrderNo);
            Assert.Equal(2m, Assert.Single(detail.Data.Details).TotalNum);
            // Two colas paid once in cash give one payment row of 7.00.
            Assert.Equal(7.00m, Assert.Single(detail.Data.PaymentDetails).PaymentAmount);
            Assert.Equal(last.Id, Api.OrderService.GetLastSaleOrder().Data.Id);
            // An id that matches no order fails instead of returning empty data.
            Assert.False(Api.OrderService.GetSaleOrderDetail(1).Successed);
        }

        [Fact]
        public void RefundingAWholeOrderPutsTheGoodsBackAndPaysTheMoneyBackOnce()
        {
            decimal colas = Stock(Cola), shirts = Stock(Shirt);
            var order = PaidInCash((Cola, 2), (Shirt, 1));

            // Split over payment ways, the refund has one entry: the cash way the order was paid
            // with.
            var split = Api.OrderService.RefundShowDetails(new RefundPaymentInfoModel
                { OrderType = EPaymentOrderType.Sale, SourceNo = order.OrderNo, SourceId = order.Id, RefundAmount = order.OrderAmount, RefundType = EOrderRefundType.OriginalRoad });
            Assert.Equal(Cash, Assert.Single(split.Data).BaseId);
            var refund = Refund(WholeOrder(order), EOrderRefundType.OriginalRoad);

            Assert.True(refund.Successed, refund.Message);
            Assert.Equal(EOrderState.Complete, refund.Data.State);
            Assert.Equal(66.00m, refund.Data.ReturnAmount);
            Assert.Equal(3m, refund.Data.ProductNum);
            // A whole refund puts every unit back, so stock returns to its level before the sale.
            Assert.Equal(colas, Stock(Cola));
            Assert.Equal(shirts, Stock(Shirt));
            Assert.Equal(EOrderReturnState.AllRefund, Api.OrderService.GetSaleOrderDetail(order.Id).Data.ReturnType);
            Assert.Equal(new[] { refund.Data.Id }, Ids(StoreQuery(DateTime.Now.Date, EOrderType.Refund)));
            // Refunding the same order a second time is refused.
            Assert.False(Refund(WholeOrder(order), EOrderRefundType.OriginalRoad).Successed);
        }

        [Fact]
        public void PartOfAnOrderIsRefundedAtItsPriceAndNoMoreThanWasSold()
        {
            decimal colas = Stock(Cola);
            var order = PaidInCash((Cola, 3), (Shirt, 1));
            var line = order.Details.Single(d => d.ProductSkuId == Cola);
            // Refunds num colas at the line's BetweenThePrice, so the amount is num times that
            // price.
            SaleRefundModel Colas(decimal num) => new SaleRefundModel
            {
                OrderType = EPaymentOrderType.Sale, OrderId = order.Id, OrderNo = order.OrderNo, RefundAmount = num * line.BetweenThePrice,
                RefundProducts = new List<OrderRefundDetailsDto> { new OrderRefundDetailsDto { OrderDetailsId = line.Id, ProductSkuId = Cola, ReturnNum = num, ReturnPrice = line.BetweenThePrice, RefundStockType = EOrderRefundStockType.Warehousing } },
            };

            // Three colas are sold and two refunded, so stock ends one below the start and the
            // refund is 2 × 3.50 = 7.00.
            var refund = Refund(Colas(2), EOrderRefundType.Cash);
            Assert.True(refund.Successed, refund.Message);
            Assert.Equal(7.00m, refund.Data.ReturnAmount);
            Assert.Equal(colas - 1, Stock(Cola));
            var after = Api.OrderService.GetSaleOrderDetail(order.Id).Data;
            Assert.Equal(2m, after.Details.Single(d => d.Id == line.Id).RefundNum);
            Assert.Equal(EOrderReturnState.PartRefund, after.ReturnType);

            // Only one cola is left to refund, so a refund of two is refused with that limit in
            // the message. A refund of one then gives 3.50.
            var again = Refund(Colas(2), EOrderRefundType.Cash);
            Assert.False(again.Successed);
            Assert.Contains("At most 1", again.Message);
            Assert.Equal(3.50m, Refund(Colas(1), EOrderRefundType.Cash).Data.ReturnAmount);
        }

        [Fact]
        public void ARefundThroughTheProviderIsPendingUntilItHasPaidTheMoneyBack()
        {
            var order = Api.OrderService.GetSaleOrderDetail(DeliveryOrder).Data;
            var whole = WholeOrder(order);
            // Pricing only: the delivery order's goods come to 59.00, and 64.00 once the 5.00
            // delivery fee is asked for. The flag is cleared again so the real refund is 59.00.
            whole.IsCalculation = true;
            Assert.Equal(59.00m, Api.OrderService.Refund(whole).Data.ReturnAmount);
            whole.isRefundDeliveryAmont = true;
            Assert.Equal(64.00m, Api.OrderService.Refund(whole).Data.ReturnAmount);
            whole.isRefundDeliveryAmont = false;
            // Paid back through the original way, the refund order stays NoPay until the provider
            // has paid the money.
            var refund = Refund(whole, EOrderRefundType.OriginalRoad);
            Assert.True(refund.Successed, refund.Message);
            Assert.Equal(EOrderState.NoPay, refund.Data.State);

            var query = Api.OrderService.RefundQuery(null, refund.Data.Id);
            Assert.Equal(EOrderState.NoPay, query.Data.State);
            Assert.Equal(59.00m, query.Data.ReturnAmount);
            // OrderMiniRefundInfoView shows the refund order's delivery fee as the fee paid back.
            Assert.Equal(0m, Api.OrderService.GetSaleOrderDetail(refund.Data.Id).Data.DeliveryAmont);
            // Acts as the provider reporting the refund paid, after which the query shows
            // Complete.
            pos.Server.ProviderRefunds(refund.Data.Id);
            Assert.Equal(EOrderState.Complete, Api.OrderService.RefundQuery(null, refund.Data.Id).Data.State);
            // RefundQuery fails on the sale order's own id, since that order is not a refund.
            Assert.False(Api.OrderService.RefundQuery(null, DeliveryOrder).Successed);
        }

        [Fact]
        public void APickupCodeFindsItsOrderAndConfirmsThePickupOnce()
        {
            // Code 861234 finds the paid pickup order, while an unknown code fails.
            Assert.Equal(PickUpOrder, Api.OrderService.SmallAppBySelfMentionCode("861234").Data.Id);
            Assert.False(Api.OrderService.SmallAppBySelfMentionCode("000000").Successed);

            // A wrong code is refused and the right one completes the order. Confirming again
            // fails because the order is already Complete.
            Assert.False(Api.OrderService.ConfirmSelfMention(new ConfirmSelfMentionRequestModel { OrderId = PickUpOrder, SelfMentionCode = "000001" }).Successed);
            var confirm = new ConfirmSelfMentionRequestModel { OrderId = PickUpOrder, SelfMentionCode = "861234" };
            Assert.True(Api.OrderService.ConfirmSelfMention(confirm).Successed);
            Assert.Equal(EOrderState.Complete, Api.OrderService.GetSaleOrderDetail(PickUpOrder).Data.State);
            Assert.False(Api.OrderService.ConfirmSelfMention(confirm).Successed);

            // OrderMiniDetailView.Print_Click: OrderTemplate.xml's till line of a mini-app order, which has no till or cashier.
            var receipt = new DefaultModelProcessor(new OrderPropertyCollection());
            // A mini-app order has no till, cashier or guide, so each placeholder renders empty
            // and only the labels and spaces remain.
            Assert.StartsWith("设备号：  收银员：  导购员：", receipt.GetBindingValue("设备号：##设备号##  收银员：##收银员##  导购员：##导购员##", Api.OrderService.GetSaleOrderDetail(PickUpOrder).Data));
        }

        [Fact]
        public void ADeliveryOrderGetsANewAddressFromTheAreasUntilItIsShipped()
        {
            // Areas are looked up by province, then city, then county, and the address below must
            // use names from these lists.
            Assert.Contains("Guangdong", Api.LocationService.Provices);
            Assert.Equal(new[] { "Shenzhen" }, Api.LocationService.GetCitysByProvinces("Guangdong"));
            Assert.Equal(new[] { "Nanshan", "Futian" }, Api.LocationService.GetCountyByCity("Shenzhen"));
            UpdateDeliveryAddressRequestModel Address(string county) => new UpdateDeliveryAddressRequestModel
            { OrderId = DeliveryOrder, ProvinceName = "Guangdong", CityName = "Shenzhen", CountyName = county, Address = "1 Sea Street", Receiveer = "Eve", ReceiveMobile = "13800000001" };

            // A county outside the city's list is refused, while one from the list is saved on the
            // order.
            Assert.False(Api.OrderService.UpdateDeliveryAddress(Address("Atlantis")).Successed);
            Assert.True(Api.OrderService.UpdateDeliveryAddress(Address("Nanshan")).Successed);
            Assert.Equal("Nanshan", Api.OrderService.GetSaleOrderDetail(DeliveryOrder).Data.Delivery.CountyName);

            var ship = new DeliveryOrderRequestModel { OrderId = DeliveryOrder, deliveryer = "Dan Courier", deliveryMobile = "13600000000" };
            // The first DeliveryOrder call ships the order under the courier's name. Once it is
            // shipped the address can no longer change, and a second call completes the order.
            Assert.True(Api.OrderService.DeliveryOrder(ship).Successed);
            var shipped = Api.OrderService.GetSaleOrderDetail(DeliveryOrder).Data;
            Assert.Equal(EOrderState.Shipped, shipped.State);
            Assert.Equal("Dan Courier", shipped.Delivery.Deliveryer);
            Assert.False(Api.OrderService.UpdateDeliveryAddress(Address("Futian")).Successed);
            Assert.True(Api.OrderService.DeliveryOrder(ship).Successed);
            Assert.Equal(EOrderState.Complete, Api.OrderService.GetSaleOrderDetail(DeliveryOrder).Data.State);
        }

        [Fact]
        public void OnlyAnUnpaidMiniAppOrderIsCancelled()
        {
            // An unpaid order can be cancelled once. A second cancel fails, and so does cancelling
            // the paid pickup order.
            Assert.True(Api.OrderService.MiniAppOrderCancel(new MiniAppOrderCancelRequestModel { Id = UnpaidOrder }).Successed);
            Assert.Equal(EOrderState.Cancel, Api.OrderService.GetSaleOrderDetail(UnpaidOrder).Data.State);
            Assert.False(Api.OrderService.MiniAppOrderCancel(new MiniAppOrderCancelRequestModel { Id = UnpaidOrder }).Successed);
            Assert.False(Api.OrderService.MiniAppOrderCancel(new MiniAppOrderCancelRequestModel { Id = PickUpOrder }).Successed);
        }

        [Fact]
        public void ANewMiniAppOrderPublishedToTheBrokerReachesTheNoticeService()
        {
            // The alert plays the sound shipped beside the program. Mono plays it through ALSA, and this machine has no sound
            // card: ALSA gets a null device (Mono's own fallback for no device never finishes a sound).
            string alsa = Path.GetFullPath("alsa-null.conf"), sound = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "订单提醒.wav");
            // The sound's bytes are kept so the finally block can put the file back after the test
            // deletes it.
            Assert.True(File.Exists(sound), "No sound beside the program.");
            byte[] wave = File.ReadAllBytes(sound);
            // Writes an ALSA configuration whose default device is null and points
            // ALSA_CONFIG_PATH at it. The old value is kept so it can be restored.
            File.WriteAllText(alsa, "pcm.!default { type null }\n");
            string alsaBefore = Environment.GetEnvironmentVariable("ALSA_CONFIG_PATH");
            Environment.SetEnvironmentVariable("ALSA_CONFIG_PATH", alsa);
            // A blocking collection hands each tip to the test thread, which waits on it with a
            // timeout.
            var tips = new BlockingCollection<MiniTipInfo>();
            EventHandler<MiniTipInfo> onTip = (s, tip) => tips.Add(tip);
            ErpEventCenter.TipShowed += onTip;
            try
            {
                // ParaTipView's Submit_Click with the tip switched on.
                MqHelper.Initialization();
                MqHelper.StartTimer();
                // The listener must be connected before anything is published.
                Assert.True(MqHelper.IsConnected);

                // The back office publishes the new order to the store's routing key.
                var factory = new ConnectionFactory { HostName = RabbitCommon.RabbitHost, UserName = RabbitCommon.RabbitUserName, Password = RabbitCommon.RabbitPassword };
                // Each message opens its own connection and channel, publishes to the exchange
                // under the store's routing key, and disposes both right after.
                void Publish(string body)
                {
                    using (var connection = factory.CreateConnection())
                    using (var channel = connection.CreateModel())
                        channel.BasicPublish(RabbitCommon.ExchangeName, "raldalin.erp.store.1.101", null, Encoding.UTF8.GetBytes(body));
                }
                // The event's Content is itself a JSON string, so the order id is serialized
                // twice: once inside Content and once in the outer event.
                void Alert(long orderId) => Publish(JsonConvert.SerializeObject(new RaldalinStoreIntegrationEvent
                {
                    RaldalinStoreType = ERaldalinStoreType.MiniAppOrder,
                    Content = JsonConvert.SerializeObject(new MiniAppOrderReqModel { OrderId = orderId }),
                }));
                // Waits up to 15 seconds for a tip and checks that it names the expected order.
                void Shown(long orderId)
                {
                    Assert.True(tips.TryTake(out var shown, 15000), "No tip was shown.");
                    Assert.Equal(orderId, shown.OrderId);
                }
                Alert(UnpaidOrder);
                Shown(UnpaidOrder);
                // The notice service keeps the id of the last mini-app order it showed.
                Assert.Equal(UnpaidOrder, ((NoticeService)Api.NoticeService).LatestMiniOrderId);

                // A message that is no alert leaves the next one still heard.
                Publish("not an alert");
                // After the message that is not an alert, the next real alert still gets through.
                Alert(PickUpOrder);
                Shown(PickUpOrder);

                // A sound that can't be had (no file, and none can be fetched in its place) still leaves the tip.
                File.Delete(sound);
                // With a folder at the sound's path, the sound can be neither read nor written as
                // a file.
                Directory.CreateDirectory(sound);
                Alert(DeliveryOrder);
                Shown(DeliveryOrder);

                // The timer's tick after the connection is lost listens again.
                MqHelper._connection.Close();
                // Calls the timer's handler directly, as a tick would, so it reconnects after the
                // close.
                MqHelper.HeaderRabbitConnection(null, null);
                Alert(UnpaidOrder);
                Shown(UnpaidOrder);
            }
            finally
            {
                // Removes the folder before writing the saved bytes back, because the file can't
                // be written while a folder holds its path.
                if (Directory.Exists(sound)) Directory.Delete(sound);
                File.WriteAllBytes(sound, wave);
                ErpEventCenter.TipShowed -= onTip;
                // Unbinds the queue, stops the timer and closes the connection, so no listener
                // outlives the test.
                MqHelper.QueueUnind();
                MqHelper.StopTimer();
                MqHelper._connection?.Close();
                // Restoring a null value removes the variable again, so later tests see ALSA as it
                // was.
                Environment.SetEnvironmentVariable("ALSA_CONFIG_PATH", alsaBefore);
                File.Delete(alsa);
            }
        }
    }
}
