// Stand-in for the retail back-office REST API, for tests and local runs: orders after the sale — the
// till's last order, refunds of whole orders or of some lines and their status, the mini-app orders customers place
// from their phones (pickup by code, shipping, delivery address, cancel) and the area tree the address picker reads.
//
// A refund is stored in "orders" as an order of Type 2 (refund): OriginalOrderId, the returned lines (TotalNum = the
// quantity returned), OrderAmount = the money paid back, PaymentDetails and "payments" rows (SourceId = the refund
// order) per pay way. The refunded order counts RefundNum per line and its ReturnType (1 none, 2 all, 5 part). Goods
// taken back to stock (RefundStockType 1) are added to the SKU's stock. Money goes back the way it came (RefundType 1)
// or in cash (2); cash, member balance and shop card are paid back at once, a way paid through an outside provider
// (scan-to-pay, terminal) waits (refund State 1) until the provider has paid it back — only a test's call
// (ProviderRefunds) says so. Mini-app orders (MachineType 5, SaleType 2) are seeded: State 1 unpaid, 3 paid and
// waiting for pickup or shipping, 4 shipped, 5 complete, 6 cancelled; DeliveryMethod 1 pickup (SelfMentionCode), 2
// delivery (Delivery holds the address and the courier).
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace PosApiServer
{
    public partial class ApiServer
    {
        // Wire values of the program's enums (Common/EOrderState, EOrderType, EOrderDeliveryType, EMachineType, EOrderReturnState).
        private const int OrderWaiting = 3, OrderShipped = 4, OrderCancelled = 6;
        private const int RefundType = 2, PickUp = 1, HomeDelivery = 2, MiniApp = 5;
        private const int ReturnNone = 1, ReturnAll = 2, ReturnPart = 5;

        partial void RegisterOrderRoutes()
        {
            Map("GET", "SaleOrder/GetLast", LastOrder);
            Map("POST", "SaleOrder/RefundShowDetails", r => RefundSplit(ById(Stored("orders"), Long(r.Body, "SourceId")), Dec(r.Body, "RefundAmount") ?? 0,
                Str(r.Body, "RefundType"), out var split) is string error ? ApiReply.Fail(error, "RefundRefused") : ApiReply.Ok(new JArray(split.Select(s => new JObject
                { ["BaseId"] = s.Way, ["PayWayName"] = s.Name, ["PaymentAmount"] = s.Amount, ["SourceId"] = Long(r.Body, "SourceId") }))));
            Map("POST", "SaleOrder/Refund", Refund);
            Map("GET", "PaymentOperation/ActiveRefundQuery", RefundQuery);
            Map("GET", "SaleOrder/SmallAppBySelfMentionCode", r => MiniOrders(r).FirstOrDefault(o => r.Q("SelfMentionCode") != null && Str(o, "SelfMentionCode") == r.Q("SelfMentionCode"))
                is JObject order ? ApiReply.Ok(order.DeepClone()) : ApiReply.Fail("No order has this pickup code.", "OrderNotFound"));
            Map("POST", "SaleOrder/ConfirmSelfMention", r => MiniOrderStep(r, Long(r.Body, "OrderId"), PickUp, OrderWaiting, order =>
                Str(order, "SelfMentionCode") != Str(r.Body, "SelfMentionCode") ? "The pickup code does not match the order." : Close(order, OrderComplete)));
            Map("POST", "SaleOrder/DeliveryOrder", r => MiniOrderStep(r, Long(r.Body, "OrderId"), HomeDelivery, Long(ById(Stored("orders"), Long(r.Body, "OrderId")), "State") == OrderShipped ? OrderShipped : OrderWaiting, order =>
            {
                if (Long(order, "State") == OrderShipped) return Close(order, OrderComplete);
                if (string.IsNullOrWhiteSpace(Str(r.Body, "deliveryer")) || string.IsNullOrWhiteSpace(Str(r.Body, "deliveryMobile"))) return "Name the courier and the courier's mobile.";
                order["Delivery"]["Deliveryer"] = Str(r.Body, "deliveryer");
                order["Delivery"]["DeliveryMobile"] = Str(r.Body, "deliveryMobile");
                return Close(order, OrderShipped);
            }));
            Map("POST", "SaleOrder/UpdateDeliveryAddress", r => MiniOrderStep(r, Long(r.Body, "OrderId"), HomeDelivery, OrderWaiting, order => UpdateAddress(order, r.Body)));
            Map("POST", "SaleOrder/Cancel", r => MiniOrderStep(r, Long(r.Body, "Id"), null, OrderNoPay, order => Close(order, OrderCancelled)));
            Map("GET", "Area/FindAnyAll", r => ApiReply.Ok(AreaTree(0)));
        }

        /// <summary>The test's stand-in for the outside provider: it paid back this refund. The next ActiveRefundQuery settles it.</summary>
        public void ProviderRefunds(long refundOrderId)
        {
            lock (gate) ById(Stored("orders"), refundOrderId)["ProviderRefunded"] = true;
        }

        /// <summary>GET SaleOrder/GetLast: the sale order this till completed last.</summary>
        private ApiReply LastOrder(ApiRequest r)
        {
            var store = StoreOf(r);
            string machine = Str(UserOf(r), "MachineNo");
            var last = Stored("orders").OfType<JObject>()
                .Where(o => (Long(o, "Type") ?? 1) == 1 && Long(o, "State") == OrderComplete && Long(o, "StoreId") == Long(store, "Id") && Str(o, "MachineNo") == machine)
                .OrderByDescending(o => Long(o, "Id")).FirstOrDefault();
            return last == null ? ApiReply.Fail("This till has no completed order yet.", "OrderNotFound") : ApiReply.Ok(last.DeepClone());
        }

        // ---- refunds ----

        /// <summary>The refund orders of an order.</summary>
        private IEnumerable<JObject> RefundsOf(JObject order) =>
            Stored("orders").OfType<JObject>().Where(o => Long(o, "Type") == RefundType && Long(o, "OriginalOrderId") == Long(order, "Id"));

        /// <summary>How the amount goes back: all in cash, or per pay way of the order up to what that way paid and has not had back.</summary>
        private string RefundSplit(JObject order, decimal amount, string refundType, out List<(long Way, string Name, decimal Amount)> split)
        {
            split = new List<(long, string, decimal)>();
            if (order == null || (Long(order, "Type") ?? 1) != 1) return "The sale order to refund does not exist.";
            var back = RefundsOf(order).SelectMany(o => o["PaymentDetails"].OfType<JObject>()).GroupBy(p => Long(p, "BaseId")).ToDictionary(g => g.Key, g => g.Sum(p => Dec(p, "PaymentAmount") ?? 0));
            var paid = (Field(order, "PaymentDetails") as JArray ?? new JArray()).OfType<JObject>().Where(p => Long(p, "State") == PaymentPaid)
                .GroupBy(p => Long(p, "BaseId")).Select(g => (Way: g.Key ?? 0, Name: Str(g.First(), "PayWayName"), Left: g.Sum(p => Dec(p, "PaymentAmount") ?? 0) - (back.TryGetValue(g.Key, out var b) ? b : 0))).ToList();
            if (amount > paid.Sum(p => p.Left)) return "The refund " + amount.ToString("0.00") + " is above the " + paid.Sum(p => p.Left).ToString("0.00") + " paid and not refunded.";
            if (amount > 0 && EnumValue(refundType, Names("OriginalRoad", 1, "Cash", 2)) == 2) split.Add((Cash, "Cash", amount));
            else foreach (var p in paid.Where(p => p.Left > 0))
                {
                    decimal part = Math.Min(p.Left, amount - split.Sum(s => s.Amount));
                    if (part > 0) split.Add((p.Way, p.Name, part));
                }
            return null;
        }

        /// <summary>POST SaleOrder/Refund: SaleRefundModel → RefundOrderReturnModel; with IsCalculation only the quantity and amount.</summary>
        private ApiReply Refund(ApiRequest r)
        {
            var orders = Stored("orders");
            var order = ById(orders, Long(r.Body, "OrderId"));
            if (order == null || (Long(order, "Type") ?? 1) != 1) return ApiReply.Fail("The sale order to refund does not exist.", "OrderNotFound");
            if (Bool(order, "IsGuaZhang")) return ApiReply.Fail("An order on account cannot be refunded.", "RefundRefused");
            if (!new long?[] { OrderComplete, OrderWaiting, OrderShipped }.Contains(Long(order, "State"))) return ApiReply.Fail("Only a paid order can be refunded.", "RefundRefused");

            // The lines: each no more than what was sold and not yet returned; each worth its share of what the line was sold for.
            var lines = new List<(JObject Detail, decimal Num, decimal Amount, bool ToStock)>();
            foreach (var item in (Field(r.Body, "RefundProducts") as JArray ?? new JArray()).OfType<JObject>())
            {
                var detail = order["Details"].OfType<JObject>().FirstOrDefault(d => Long(d, "Id") == Long(item, "OrderDetailsId"));
                decimal num = Dec(item, "ReturnNum") ?? 0, sold = Dec(detail, "TotalNum") ?? 0, left = sold - (Dec(detail, "RefundNum") ?? 0) - lines.Where(l => l.Detail == detail).Sum(l => l.Num);
                if (detail == null) return ApiReply.Fail("Line " + Str(item, "OrderDetailsId") + " is not on the order.", "LineNotFound");
                if (num <= 0 || num > left) return ApiReply.Fail("At most " + left.ToString("0.###") + " of " + Str(detail, "ProductName") + " can be returned.", "RefundRefused");
                decimal lineAmount = Dec(detail, "BetweenTheDiffAmount") ?? Dec(detail, "TotalAmount") ?? 0;
                lines.Add((detail, num, num == left ? lineAmount - Money(lineAmount * (sold - left) / sold) : Money(lineAmount * num / sold),
                    (EnumValue(Str(item, "RefundStockType"), Names("Warehousing", 1, "ReportLoss", 2)) ?? 1) == 1));
            }
            if (lines.Count == 0) return ApiReply.Fail("Pick the goods to return.", "NoLines");

            // The money: the lines' share of what was paid for goods; the last goods back take all that is left; the delivery fee on request.
            bool all = order["Details"].OfType<JObject>().All(d => (Dec(d, "TotalNum") ?? 0) - (Dec(d, "RefundNum") ?? 0) == lines.Where(l => l.Detail == d).Sum(l => l.Num));
            decimal fee = Dec(order, "DeliveryAmont") ?? 0, feeBack = Dec(order, "RefundDeliveryAmont") ?? 0, feeNow = Bool(r.Body, "isRefundDeliveryAmont") ? fee - feeBack : 0;
            decimal goodsLeft = (Dec(order, "PaymentAmount") ?? 0) - fee - (RefundsOf(order).Sum(o => Dec(o, "OrderAmount") ?? 0) - feeBack);
            decimal amount = (all ? goodsLeft : Math.Min(goodsLeft, lines.Sum(l => l.Amount))) + feeNow;
            if (RefundSplit(order, amount, Str(r.Body, "RefundType"), out var split) is string refused) return ApiReply.Fail(refused, "RefundRefused");
            var reply = new JObject { ["Id"] = 0, ["OrderId"] = order["Id"], ["State"] = OrderNoPay, ["ProductNum"] = lines.Sum(l => l.Num), ["ReturnAmount"] = amount, ["Remark"] = null };
            if (Bool(r.Body, "IsCalculation")) return ApiReply.Ok(reply);

            long id = NextId(orders, 10001);
            var refund = (JObject)order.DeepClone();
            foreach (var name in new[] { "PaymentDetails", "CompleteTime", "SelfMentionCode", "ReturnTypeName" }) refund.Remove(name);
            refund.Merge(new JObject
            {
                ["Id"] = id, ["OrderNo"] = "RO" + DateTime.Now.ToString("yyyyMMdd") + id, ["Type"] = RefundType, ["OriginalOrderId"] = order["Id"], ["ReturnType"] = ReturnNone,
                ["MachineNo"] = UserOf(r)?["MachineNo"], ["CashierUid"] = UserOf(r)?["Id"], ["CashierName"] = UserOf(r)?["UserName"], ["CreateTime"] = DateTime.Now,
                ["ProductTotalNum"] = lines.Sum(l => l.Num), ["TotalAmount"] = amount, ["OrderAmount"] = amount, ["PaymentAmount"] = amount, ["SurplusAmount"] = 0m,
                ["DeliveryAmont"] = feeNow, ["RefundDeliveryAmont"] = feeNow,
            });
            refund["Details"] = new JArray(lines.Select((l, i) =>
            {
                var d = (JObject)l.Detail.DeepClone();
                d.Merge(new JObject { ["Id"] = id * 100 + i + 1, ["OriginalDetailsId"] = l.Detail["Id"], ["TotalNum"] = l.Num, ["RefundNum"] = 0m, ["TotalAmount"] = l.Amount, ["BetweenTheDiffAmount"] = l.Amount });
                return d;
            }));
            refund["PaymentDetails"] = new JArray();
            foreach (var (way, name, part) in split)
            {
                var payments = Stored("payments");
                long paymentId = NextId(payments, 20001);
                bool waits = way != Cash && way != MemberBalance && way != ShopCard;
                var payment = new JObject
                {
                    ["Id"] = paymentId, ["PaymentNo"] = "RP" + paymentId, ["OrderType"] = 1, ["SourceId"] = id, ["BaseId"] = way, ["PayWayName"] = name, ["PaymentAmount"] = part,
                    ["State"] = waits ? PaymentPaying : PaymentPaid, ["StateName"] = waits ? "Refunding" : "Success", ["TradeState"] = waits ? 0 : 1,
                    ["StoreId"] = order["StoreId"], ["MachineNo"] = refund["MachineNo"], ["CashierUid"] = refund["CashierUid"], ["CashierName"] = refund["CashierName"], ["CreateTime"] = DateTime.Now,
                };
                if (way == MemberBalance && ById(Table("members"), Long(order, "MemberId")) is JObject member) member["UsableBalance"] = (Dec(member, "UsableBalance") ?? 0) + part;
                var card = ById(Table("memberShipCards"), Long(Stored("payments").OfType<JObject>().FirstOrDefault(p => Long(p, "SourceId") == Long(order, "Id") && Long(p, "BaseId") == ShopCard), "MemberCardId"));
                if (way == ShopCard && card != null) card["CardBalance"] = (Dec(card, "CardBalance") ?? 0) + part;
                payments.Add(payment);
                ((JArray)refund["PaymentDetails"]).Add(new JObject { ["PaymentId"] = paymentId, ["BaseId"] = way, ["PayWayName"] = name, ["PaymentAmount"] = part, ["State"] = payment["State"], ["StateName"] = payment["StateName"] });
            }
            bool waiting = refund["PaymentDetails"].Any(p => Long(p, "State") == PaymentPaying);
            refund["State"] = waiting ? OrderNoPay : OrderComplete;
            refund["StateName"] = waiting ? "Refunding" : "Complete";
            if (!waiting) refund["CompleteTime"] = DateTime.Now;
            orders.Add(refund);

            foreach (var l in lines)
            {
                l.Detail["RefundNum"] = (Dec(l.Detail, "RefundNum") ?? 0) + l.Num;
                var sku = FindSku(Long(l.Detail, "ProductSkuId"), null).Sku;
                if (l.ToStock && sku != null) sku["Stock"] = (Dec(sku, "Stock") ?? 0) + l.Num;
            }
            order["RefundDeliveryAmont"] = feeBack + feeNow;
            order["ReturnType"] = all ? ReturnAll : ReturnPart;
            order["ReturnTypeName"] = all ? "AllRefund" : "PartRefund";
            return ApiReply.Ok(RefundView(refund));
        }

        /// <summary>A refund order in the RefundOrderReturnModel shape.</summary>
        private static JObject RefundView(JObject refund) => new JObject
        {
            ["Id"] = refund["Id"], ["OrderId"] = refund["OriginalOrderId"], ["State"] = refund["State"], ["ProductNum"] = refund["ProductTotalNum"],
            ["ReturnAmount"] = refund["OrderAmount"], ["Remark"] = Long(refund, "State") == OrderNoPay ? "Waiting for the pay way to pay the money back." : null,
        };

        /// <summary>GET PaymentOperation/ActiveRefundQuery?paymentId=&amp;orderId=: the refund (by its order or one of its payments) as it now
        /// stands; a waiting one is settled once the provider has paid it back.</summary>
        private ApiReply RefundQuery(ApiRequest r)
        {
            long? id = r.QLong("orderId") ?? Long(ById(Stored("payments"), r.QLong("paymentId")), "SourceId");
            var refund = ById(Stored("orders"), id);
            if (refund == null || Long(refund, "Type") != RefundType) return ApiReply.Fail("The refund does not exist.", "RefundNotFound");
            if (Long(refund, "State") == OrderNoPay && Bool(refund, "ProviderRefunded"))
            {
                foreach (var p in refund["PaymentDetails"].OfType<JObject>().Concat(Stored("payments").OfType<JObject>().Where(p => Long(p, "SourceId") == id)))
                {
                    p["State"] = PaymentPaid;
                    p["StateName"] = "Success";
                }
                Close(refund, OrderComplete);
            }
            return ApiReply.Ok(RefundView(refund));
        }

        // ---- mini-app orders ----

        /// <summary>The mini-app orders of the caller's store.</summary>
        private IEnumerable<JObject> MiniOrders(ApiRequest r) =>
            Stored("orders").OfType<JObject>().Where(o => Long(o, "MachineType") == MiniApp && (Long(o, "Type") ?? 1) == 1 && Long(o, "StoreId") == Long(StoreOf(r), "Id"));

        /// <summary>Runs one step on a mini-app order of the store that has the delivery method (any when null) and the state the step needs.</summary>
        private ApiReply MiniOrderStep(ApiRequest r, long? id, int? deliveryMethod, long state, Func<JObject, string> step)
        {
            var order = MiniOrders(r).FirstOrDefault(o => Long(o, "Id") == id);
            if (order == null) return ApiReply.Fail("The mini-app order " + id + " does not exist.", "OrderNotFound");
            if (deliveryMethod != null && Long(order, "DeliveryMethod") != deliveryMethod)
                return ApiReply.Fail(deliveryMethod == PickUp ? "The order is not picked up at the store." : "The order is not delivered.", "WrongDeliveryMethod");
            if (Long(order, "State") != state) return ApiReply.Fail("The order is " + Str(order, "StateName") + ": this cannot be done now.", "WrongState");
            return step(order) is string error ? ApiReply.Fail(error, "Refused") : ApiReply.Ok(order.DeepClone());
        }

        private static string Close(JObject order, int state)
        {
            order["State"] = state;
            order["StateName"] = OrderStateNames.First(n => n.Value == state).Key;
            if (state == OrderComplete) order["CompleteTime"] = DateTime.Now;
            return null;
        }

        /// <summary>A new address: receiver and mobile given, the province, city and county a path of the area tree.</summary>
        private string UpdateAddress(JObject order, JToken body)
        {
            var names = new[] { "ProvinceName", "CityName", "CountyName" }.Select(n => Str(body, n)).ToList();
            long parent = 0;
            foreach (var name in names)
            {
                var area = Table("areas").OfType<JObject>().FirstOrDefault(a => Long(a, "ParentId") == parent && Str(a, "AreaName") == name);
                if (area == null) return "\"" + name + "\" is not an area here.";
                parent = (long)Long(area, "Id");
            }
            if (new[] { "Receiveer", "ReceiveMobile", "Address" }.Any(n => string.IsNullOrWhiteSpace(Str(body, n)))) return "Give the receiver, the mobile and the address.";
            foreach (var n in new[] { "ProvinceName", "CityName", "CountyName", "Address", "Receiveer", "ReceiveMobile" }) order["Delivery"][n] = Str(body, n);
            return null;
        }

        /// <summary>The areas under a parent, each with its ChildItems (AreaDto).</summary>
        private JArray AreaTree(long parent) => new JArray(Table("areas").OfType<JObject>().Where(a => (Long(a, "ParentId") ?? 0) == parent).OrderBy(a => Long(a, "Sort"))
            .Select(a => { var dto = (JObject)a.DeepClone(); dto["ChildItems"] = AreaTree((long)Long(a, "Id")); return dto; }));
    }
}
