// Stand-in for the retail back-office REST API, for tests and local runs: stored sale orders and their
// payments (a sale is settled, a recharge order paid).
//
// Two data tables live here; other areas (orders and refunds, shifts and reports) build on them:
// - "orders": each stored sale order, in the SaleOrderInfoModel JSON shape the client reads: Id, OrderNo ("SO" date Id),
//   CompanyId, StoreId, StoreName, Type 1 (sale), SaleType 1 (retail), BillType (1 normal, 2 on account, 3 free),
//   State (EOrderState: 1 NoPay, 2 PartialPayment, 5 Complete), StateName, IsGuaZhang (on account), MachineNo,
//   MachineType 2 (PC), ReturnType 1 (nothing returned yet), MemberId = BuyerUid, BuyerName, BuyerMobilePhone, MemberLevelId, CashierUid, CashierName,
//   GuiderUid, GuiderName, CreateTime, CompleteTime, IsWipeZero, WipeZeroAmount, ChangedAmount, OrderChangeAmount,
//   ProductTotalNum, ProductTotalAmount, TotalAmount, TotalDeductionAmount, OrderAmount (to pay), PaymentAmount (paid,
//   change left out), SurplusAmount (still to pay; an order on account keeps its whole amount owed), FindOutAmount (cash
//   change given), PayWayGroupBaseId (as sent), Details[] (SaleOrderDetailsModel lines: Id = order Id * 100 + n, Sort,
//   ProductType, ProductId, ProductSkuId, BarCode, names, TotalNum, RefundNum, SysPrice, RetailPrice, TotalAmount,
//   BetweenThePrice / BetweenTheDiffAmount = what the line was sold for, IsAllowReturn) and PaymentDetails[]
//   (SaleOrderPaymentDetailsModel of each payment that went through: PaymentId, BaseId, PayWayName, PaymentAmount,
//   State 3, StateName). Stock (products[].Skus[].Stock) and the points spent (DeductionIntegral, off the member's
//   UsableIntegral) are taken off when an order completes: when it is fully paid,
//   or created free, on account or with nothing to pay.
// - "payments": each payment tried, in the PaymentInfoModel JSON shape: Id, PaymentNo ("PM" Id), OrderType (EPaymentOrderType:
//   1 sale, 2 recharge), SourceId (the sale order or recharge order Id), BaseId (pay way id), PayWayName, PaymentAmount (what
//   it paid of the order), ReceivedAmount, ChangeAmount (cash), State (EPaymentState: 1 paying, 2 failed, 3 paid,
//   5 cancelled), StateName, TradeState (ETradeState: 0 not paid, 1 paid), Remark, CrmTrade {TradeNo, OrgId, DesResult}
//   (terminal and scan payments), MemberId / MemberCardId (paid from a member or card balance), StoreId, CashierUid,
//   CashierName, MachineNo, CreateTime, PayTime; ProviderPaid only where a test played the scan-to-pay provider.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace PosApiServer
{
    public partial class ApiServer
    {
        // Wire values of the program's enums (Common/EOrderBillType, EOrderState).
        private const int BillNormal = 1, BillOnAccount = 2, BillFree = 3;
        private const int OrderNoPay = 1, OrderPartlyPaid = 2, OrderComplete = 5;

        private static readonly Dictionary<string, int> BillTypeNames = Names("Normal", 1, "Hang", 2, "NoMoney", 3, "SaleOrderBuyout", 4);
        private static readonly Dictionary<string, int> OrderStateNames = Names(
            "NoPay", 1, "PartialPayment", 2, "NotYetShipped", 3, "Shipped", 4, "Complete", 5, "Cancel", 6, "Failure", 7, "Overtime", 8);

        // Pay way ids (PayWayGroupBaseId) the till knows, and wire values of EPaymentOrderType, EPaymentState, ETradeState.
        private const long Cash = 100006, MemberBalance = 100001, ShopCard = 100003;
        private static readonly long[] ScanCodes = { 100000, 100007, 100008, 100009 }, Terminals = { 900001, 900002 };
        private const int ForRecharge = 2;
        private const int PaymentPaying = 1, PaymentFailed = 2, PaymentPaid = 3, PaymentCancelled = 5;
        private const int TradeNoPay = 0, TradePaid = 1;

        partial void RegisterPayRoutes()
        {
            Map("GET", "SaleOrder", FindOrders);
            Map("GET", "SaleOrder/{id}", r => long.TryParse(r.RouteValues["id"], out var id) && ById(Stored("orders"), id) is JObject order
                ? ApiReply.Ok(order.DeepClone()) : ApiReply.Fail("Order " + r.RouteValues["id"] + " does not exist.", "OrderNotFound"));
            Map("GET", "PayWayConfig/FindAny", r => ApiReply.Ok(new JArray(Table("payWays").OfType<JObject>().Where(w => Long(w, "State") == 1)
                .OrderBy(w => Long(w, "Sort")).Select(w => new JObject { ["PayWayGroupBaseId"] = w["PayWayGroupBaseId"], ["PayWayGroupName"] = w["PayWayGroupName"] }))));
            Map("POST", "PaymentOperation/InitiatePayment", InitiatePayment);
            Map("POST", "PaymentOperation/EquipmentNotify", EquipmentNotify);
            Map("GET", "PaymentOperation/ActiveQuery", ActiveQuery);
            Map("POST", "Store/CheckRefundPassWord", r => r.Body?.Type == JTokenType.String && (string)r.Body == Str(StoreOf(r), "RefundPassWord")
                ? ApiReply.Ok(true) : ApiReply.Fail("Wrong refund password.", "WrongPassword"));
        }

        /// <summary>
        /// The test's stand-in for the outside scan-to-pay provider: the customer paid this payment (it is marked
        /// ProviderPaid). The next ActiveQuery settles it; without this call every scan-to-pay payment stays unpaid.
        /// </summary>
        public void ProviderPays(long paymentId)
        {
            lock (gate) ById(Stored("payments"), paymentId)["ProviderPaid"] = true;
        }

        /// <summary>The named table, added to the data when the seed has none.</summary>
        /// <summary>One page of items in the PageInfoResponseModel shape.</summary>
        private static JObject PageOf(IEnumerable<JToken> items, long? page, long? pageSize)
        {
            var all = items.ToList();
            int size = pageSize > 0 ? (int)pageSize : 10, number = page > 0 ? (int)page : 1;
            return new JObject
            {
                ["Page"] = number, ["PageSize"] = size, ["TotalCount"] = all.Count, ["PageCount"] = (all.Count + size - 1) / size,
                ["Data"] = new JArray(all.Skip((number - 1) * size).Take(size).Select(x => x.DeepClone())),
            };
        }

        /// <summary>POST SaleOrder with IsCalculation false: the order priced as the calculation does, stored.</summary>
        private ApiReply CreateOrder(ApiRequest r, JObject body)
        {
            string error = PriceOrder(r, body, out var order, out var dropped);
            if (error != null) return ApiReply.Fail(error, "CreateFailed");
            var details = (JArray)order["Details"];
            if (details.Count == 0) return ApiReply.Fail("The order has no goods on sale.", "NoLines");
            int billType = EnumValue(Str(body, "BillType"), BillTypeNames) ?? BillNormal;
            if (billType == BillOnAccount && order["MemberId"].Type == JTokenType.Null)
                return ApiReply.Fail("An order on account needs a member.", "MemberRequired");
            if (billType > BillFree) billType = BillNormal;

            var orders = Stored("orders");
            long id = NextId(orders, 10001);
            order["Id"] = id;
            order["OrderNo"] = "SO" + DateTime.Now.ToString("yyyyMMdd") + id;
            order["IsCalculation"] = false;
            order["Type"] = 1;
            order["BillType"] = billType;
            order["IsGuaZhang"] = billType == BillOnAccount;
            order["MachineNo"] = UserOf(r)?["MachineNo"];
            order["MachineType"] = 2;
            order["ReturnType"] = 1;
            order["PayWayGroupBaseId"] = Long(body, "PayWayGroupBaseId");
            for (int i = 0; i < details.Count; i++)
            {
                details[i]["Id"] = id * 100 + i + 1;
                details[i]["IsAllowReturn"] = true;
            }
            if (billType == BillFree) order["SurplusAmount"] = 0m;
            if (billType != BillNormal || (decimal)order["OrderAmount"] == 0) CompleteOrder(order);
            else order["StateName"] = "NoPay";
            orders.Add(order);
            return ApiReply.Ok(order.DeepClone(), dropped.Count == 0 ? null : "Lines dropped: " + string.Join("; ", dropped));
        }

        /// <summary>Closes the order, takes its goods off the stock and the points it spent off its member.</summary>
        private void CompleteOrder(JObject order)
        {
            order["State"] = OrderComplete;
            order["StateName"] = "Complete";
            order["CompleteTime"] = DateTime.Now;
            var member = ById(Table("members"), Long(order, "MemberId"));
            if (member != null && Dec(order, "DeductionIntegral") > 0) member["UsableIntegral"] = Dec(member, "UsableIntegral") - Dec(order, "DeductionIntegral");
            foreach (var line in ((JArray)order["Details"]).OfType<JObject>())
            {
                var sku = FindSku(Long(line, "ProductSkuId"), null).Sku;
                if (sku != null) sku["Stock"] = (Dec(sku, "Stock") ?? 0) - (Dec(line, "TotalNum") ?? 0);
            }
        }

        /// <summary>GET SaleOrder: GetSaleOrderRequestModel as the query → a page of stored orders, newest first.</summary>
        private ApiReply FindOrders(ApiRequest r)
        {
            int? state = EnumValue(r.Q("State"), OrderStateNames), type = EnumValue(r.Q("Type"), Names("Sale", 1, "Refund", 2, "Exchange", 3));
            int? saleType = EnumValue(r.Q("SaleType"), Names("Retail", 1, "Online", 2, "Wholesale", 3));
            long? storeId = r.QLong("StoreId"), buyer = r.QLong("BuyerUid");
            string orderNo = r.Q("OrderNo"), mobile = r.Q("MemberMobile");
            int? delivery = EnumValue(r.Q("DeliveryMethod"), Names("SelfMention", 1, "Delivery", 2)), machine = EnumValue(r.Q("MachineType"), Names("APP", 1, "PC", 2, "WEB", 3, "POS", 4, "SmallApp", 5));
            int? withGoods = EnumValue(r.Q("SaleProductType"), Names("Exist", 1, "NoExist", 2));
            DateTime? start = DateTime.TryParse(r.Q("StartTime"), out var s) ? s : (DateTime?)null, end = DateTime.TryParse(r.Q("EndTime"), out var e) ? e : (DateTime?)null;
            if (end == end?.Date) end = end?.AddDays(1).AddTicks(-1); // an end date without a time takes in that whole day
            var found = Stored("orders").OfType<JObject>().Where(o =>
                (state == null || Long(o, "State") == state) && (type == null || (Long(o, "Type") ?? 1) == type)
                && (saleType == null || (Long(o, "SaleType") ?? 1) == saleType) && (storeId == null || Long(o, "StoreId") == storeId)
                && (buyer == null || Long(o, "BuyerUid") == buyer) && (mobile == null || Str(o, "BuyerMobilePhone") == mobile)
                && (orderNo == null || (Str(o, "OrderNo") ?? "").Contains(orderNo))
                && (delivery == null || Long(o, "DeliveryMethod") == delivery) && (machine == null || Long(o, "MachineType") == machine)
                && (withGoods == null || (o["Details"]?.Any() ?? false) == (withGoods == 1))
                && (start == null || (DateTime)o["CreateTime"] >= start) && (end == null || (DateTime)o["CreateTime"] <= end));
            return ApiReply.Ok(PageOf(found.OrderByDescending(o => Long(o, "Id")), r.QLong("Page"), r.QLong("PageSize")));
        }
    
        // ---- payments ----

        /// <summary>The order or recharge order a payment is for, with what is left to pay on it (0 once it is settled).</summary>
        private (JObject Source, decimal Surplus) SourceOf(bool recharge, long? id)
        {
            var source = ById(Stored(recharge ? "rechargeOrders" : "orders"), id);
            if (source == null) return (null, 0);
            bool open = recharge ? Long(source, "OrderState") == RechargeWaiting : Long(source, "State") == OrderNoPay || Long(source, "State") == OrderPartlyPaid;
            return (source, !open ? 0 : Dec(source, recharge ? "RechargeMoney" : "SurplusAmount") ?? 0);
        }

        /// <summary>A payment in the PaymentInfoModel shape, with the order (SaleOrder) or recharge order (RechargeOrder) as it now stands.</summary>
        private JObject PaymentView(JObject payment)
        {
            var view = (JObject)payment.DeepClone();
            bool recharge = Long(payment, "OrderType") == ForRecharge;
            view[recharge ? "RechargeOrder" : "SaleOrder"] = SourceOf(recharge, Long(payment, "SourceId")).Source?.DeepClone();
            return view;
        }

        /// <summary>POST PaymentOperation/InitiatePayment: OrderPaymentModel → PaymentInfoModel. Cash, member balance and shop card are
        /// settled at once; scan-to-pay and the terminal wait (State paying) for the provider or the terminal.</summary>
        private ApiReply InitiatePayment(ApiRequest r)
        {
            bool recharge = Long(r.Body, "OrderType") == ForRecharge;
            var (source, surplus) = SourceOf(recharge, Long(r.Body, "OrderId"));
            long baseId = Long(r.Body, "PayWayGroupBaseId") ?? 0;
            decimal amount = Money(Dec(r.Body, "PaymentAmount") ?? 0);
            var way = Table("payWays").OfType<JObject>().FirstOrDefault(w => Long(w, "PayWayGroupBaseId") == baseId && Long(w, "State") == 1);
            if (source == null) return ApiReply.Fail("The order to pay does not exist.", "OrderNotFound");
            if (surplus == 0) return ApiReply.Fail("The order is already settled.", "OrderSettled");
            if (way == null) return ApiReply.Fail("This pay way is not enabled.", "PayWayDisabled");
            if (amount <= 0) return ApiReply.Fail("The amount to pay must be above zero.", "BadAmount");
            if (amount > surplus && baseId != Cash)
                return ApiReply.Fail("The amount " + amount.ToString("0.00") + " is above the unpaid " + surplus.ToString("0.00") + ".", "AboveUnpaid");
            if (recharge && (baseId == MemberBalance || baseId == ShopCard)) return ApiReply.Fail("A recharge cannot be paid from a balance.", "PayWayRefused");

            var store = StoreOf(r);
            var cashier = UserOf(r);
            var payments = Stored("payments");
            long id = NextId(payments, 20001);
            var payment = new JObject
            {
                ["Id"] = id, ["PaymentNo"] = "PM" + id, ["OrderType"] = recharge ? ForRecharge : 1, ["SourceId"] = source["Id"],
                ["BaseId"] = baseId, ["PayWayName"] = way["PayWayGroupName"], ["PaymentAmount"] = amount, ["ReceivedAmount"] = amount, ["ChangeAmount"] = 0m,
                ["State"] = PaymentPaying, ["StateName"] = "Paying", ["TradeState"] = TradeNoPay, ["Remark"] = null, ["CrmTrade"] = null,
                ["StoreId"] = store?["Id"], ["CashierUid"] = cashier?["Id"], ["CashierName"] = cashier?["UserName"], ["MachineNo"] = cashier?["MachineNo"],
                ["CreateTime"] = DateTime.Now,
            };
            if (baseId == MemberBalance || baseId == ShopCard)
            {
                string refused = baseId == MemberBalance ? TakeFromMember(source, amount, Str(r.Body, "PassWord"), payment) : TakeFromCard(source, amount, Long(r.Body, "MerberCardId"), payment);
                if (refused != null) return ApiReply.Fail(refused, "PaymentRefused");
            }
            else if (ScanCodes.Contains(baseId) || Terminals.Contains(baseId))
            {
                payment["CrmTrade"] = new JObject { ["TradeNo"] = "T" + id, ["OrgId"] = Str(store, "PayStoreId"), ["DesResult"] = null };
                payment["Remark"] = Terminals.Contains(baseId) ? "Waiting for the payment terminal." : "Waiting for the customer to pay.";
            }
            else if (baseId != Cash) return ApiReply.Fail("This pay way is not served by the stand-in back office.", "PayWayRefused");
            payments.Add(payment);
            if (Long(payment, "State") == PaymentPaying && payment["CrmTrade"].Type == JTokenType.Null) Settle(payment);
            return ApiReply.Ok(PaymentView(payment));
        }

        /// <summary>Takes the amount off the balance of the order's member; the pay password is needed unless the member pays password-free.</summary>
        private string TakeFromMember(JObject order, decimal amount, string password, JObject payment)
        {
            var member = ById(Table("members"), Long(order, "MemberId"));
            if (member == null) return "Member balance needs a member on the order.";
            if (!Bool(member, "IsDensityFree") && (string.IsNullOrEmpty(Str(member, "PayPassword")) || password != Str(member, "PayPassword")))
                return "Wrong pay password.";
            if ((Dec(member, "UsableBalance") ?? 0) < amount) return "The member balance " + Dec(member, "UsableBalance")?.ToString("0.00") + " is not enough.";
            member["UsableBalance"] = Dec(member, "UsableBalance") - amount;
            payment["MemberId"] = member["Id"];
            return null;
        }

        /// <summary>Takes the amount off a card of the order's member that may be used at the order's store.</summary>
        private string TakeFromCard(JObject order, decimal amount, long? cardId, JObject payment)
        {
            var card = ById(Table("memberShipCards"), cardId);
            if (card == null) return "The card does not exist.";
            if (Long(card, "BindingState") != 1 || Long(card, "MemberId") != Long(order, "MemberId")) return "This card is not bound to the order's member.";
            if (Long(card, "State") != 1 || Field(card, "ValidTime")?.Type == JTokenType.Date && (DateTime)card["ValidTime"] < DateTime.Now) return "This card cannot be used.";
            if (!Ids(Str(card, "StoreIds")).Contains(Str(order, "StoreId"))) return "This card cannot be used at this store.";
            if ((Dec(card, "CardBalance") ?? 0) < amount) return "The card balance " + Dec(card, "CardBalance")?.ToString("0.00") + " is not enough.";
            card["CardBalance"] = Dec(card, "CardBalance") - amount;
            payment["MemberId"] = card["MemberId"];
            payment["MemberCardId"] = card["Id"];
            return null;
        }

        /// <summary>The payment went through: it pays the order (cash beyond what is left is change) or the recharge order.</summary>
        private void Settle(JObject payment)
        {
            bool recharge = Long(payment, "OrderType") == ForRecharge;
            var (source, surplus) = SourceOf(recharge, Long(payment, "SourceId"));
            decimal received = Dec(payment, "ReceivedAmount") ?? 0, paid = Math.Min(received, surplus);
            payment["PaymentAmount"] = paid;
            payment["ChangeAmount"] = received - paid;
            payment["State"] = PaymentPaid;
            payment["StateName"] = "Success";
            payment["TradeState"] = TradePaid;
            payment["PayTime"] = DateTime.Now;
            if (recharge)
            {
                CreditRecharge(source, payment);
                return;
            }
            source["PaymentAmount"] = (Dec(source, "PaymentAmount") ?? 0) + paid;
            source["SurplusAmount"] = surplus - paid;
            source["FindOutAmount"] = (Dec(source, "FindOutAmount") ?? 0) + received - paid;
            ((JArray)source["PaymentDetails"]).Add(new JObject
            {
                ["PaymentId"] = payment["Id"], ["BaseId"] = payment["BaseId"], ["PayWayName"] = payment["PayWayName"],
                ["PaymentAmount"] = paid, ["State"] = PaymentPaid, ["StateName"] = "Success",
            });
            if (surplus == paid) CompleteOrder(source);
            else
            {
                source["State"] = OrderPartlyPaid;
                source["StateName"] = "PartialPayment";
            }
        }

        private JObject PaymentByNo(string paymentNo) => Stored("payments").OfType<JObject>().FirstOrDefault(p => Str(p, "PaymentNo") == paymentNo);

        /// <summary>POST PaymentOperation/EquipmentNotify: {PaymentNo, State} — what the payment terminal answered the till.</summary>
        private ApiReply EquipmentNotify(ApiRequest r)
        {
            var payment = PaymentByNo(Str(r.Body, "PaymentNo"));
            if (payment == null || !Terminals.Contains(Long(payment, "BaseId") ?? 0)) return ApiReply.Fail("No terminal payment has this number.", "PaymentNotFound");
            if (Long(payment, "State") != PaymentPaying) return ApiReply.Fail("This payment is already " + Str(payment, "StateName") + ".", "PaymentClosed");
            long state = Long(r.Body, "State") ?? 0;
            if (state == PaymentPaid) Settle(payment);
            else if (state == PaymentFailed || state == PaymentCancelled)
            {
                payment["State"] = state;
                payment["StateName"] = state == PaymentFailed ? "Failure" : "Cancel";
            }
            else return ApiReply.Fail("Unknown payment state " + state + ".", "BadState");
            return ApiReply.Ok(PaymentView(payment));
        }

        /// <summary>GET PaymentOperation/ActiveQuery?paymentId=: asks the provider about a scan-to-pay payment; it is paid only when
        /// ProviderPays said so.</summary>
        private ApiReply ActiveQuery(ApiRequest r)
        {
            var payment = ById(Stored("payments"), r.QLong("paymentId"));
            if (payment == null) return ApiReply.Fail("The payment does not exist.", "PaymentNotFound");
            if (Long(payment, "State") == PaymentPaying && ScanCodes.Contains(Long(payment, "BaseId") ?? 0) && Bool(payment, "ProviderPaid"))
                Settle(payment);
            return ApiReply.Ok(PaymentView(payment));
        }
    }
}
