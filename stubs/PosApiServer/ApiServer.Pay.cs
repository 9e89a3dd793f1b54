// Stand-in for the retail back-office REST API, for tests and local runs: stored sale orders and their
// payments (jobs J16-J22 settle a sale, J37 pays a recharge order).
//
// Two data tables live here; other areas (orders and refunds, shifts and reports) build on them:
// - "orders": each stored sale order, in the SaleOrderInfoModel JSON shape the client reads: Id, OrderNo ("SO" date Id),
//   CompanyId, StoreId, StoreName, Type 1 (sale), SaleType 1 (retail), BillType (1 normal, 2 on account, 3 free),
//   State (EOrderState: 1 NoPay, 2 PartialPayment, 5 Complete), StateName, IsGuaZhang (on account), MachineNo,
//   MachineType 2 (PC), MemberId = BuyerUid, BuyerName, BuyerMobilePhone, MemberLevelId, CashierUid, CashierName,
//   GuiderUid, GuiderName, CreateTime, CompleteTime, IsWipeZero, WipeZeroAmount, ChangedAmount, OrderChangeAmount,
//   ProductTotalNum, ProductTotalAmount, TotalAmount, TotalDeductionAmount, OrderAmount (to pay), PaymentAmount (paid,
//   change left out), SurplusAmount (still to pay; an order on account keeps its whole amount owed), FindOutAmount (cash
//   change given), PayWayGroupBaseId (as sent), Details[] (SaleOrderDetailsModel lines: Id = order Id * 100 + n, Sort,
//   ProductType, ProductId, ProductSkuId, BarCode, names, TotalNum, RefundNum, SysPrice, RetailPrice, TotalAmount,
//   BetweenThePrice / BetweenTheDiffAmount = what the line was sold for, IsAllowReturn) and PaymentDetails[]
//   (SaleOrderPaymentDetailsModel of each payment that went through: PaymentId, BaseId, PayWayName, PaymentAmount,
//   State 3, StateName). Stock (products[].Skus[].Stock) is taken off when an order completes: when it is fully paid,
//   or created free, on account or with nothing to pay.
// - "payments": each payment tried, in the PaymentInfoModel JSON shape: Id, PaymentNo ("PM" Id), OrderType (EPaymentOrderType:
//   1 sale, 2 recharge), SourceId (the sale order or recharge order Id), BaseId (pay way id), PayWayName, PaymentAmount (what
//   it paid of the order), ReceivedAmount, ChangeAmount (cash), State (EPaymentState: 1 paying, 2 failed, 3 paid,
//   5 cancelled), StateName, TradeState (ETradeState: 0 not paid, 1 paid), Remark, CrmTrade {TradeNo, OrgId, DesResult}
//   (terminal and scan payments), MemberId / MemberCardId (paid from a member or card balance), StoreId, CashierUid,
//   CashierName, MachineNo, CreateTime, PayTime.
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

        partial void RegisterPayRoutes()
        {
            Map("GET", "SaleOrder", FindOrders);
            Map("GET", "SaleOrder/{id}", r => long.TryParse(r.RouteValues["id"], out var id) && ById(Stored("orders"), id) is JObject order
                ? ApiReply.Ok(order.DeepClone()) : ApiReply.Fail("Order " + r.RouteValues["id"] + " does not exist.", "OrderNotFound"));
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

        /// <summary>Closes the order and takes its goods off the stock.</summary>
        private void CompleteOrder(JObject order)
        {
            order["State"] = OrderComplete;
            order["StateName"] = "Complete";
            order["CompleteTime"] = DateTime.Now;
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
            DateTime? start = DateTime.TryParse(r.Q("StartTime"), out var s) ? s : (DateTime?)null, end = DateTime.TryParse(r.Q("EndTime"), out var e) ? e : (DateTime?)null;
            var found = Stored("orders").OfType<JObject>().Where(o =>
                (state == null || Long(o, "State") == state) && (type == null || (Long(o, "Type") ?? 1) == type)
                && (saleType == null || (Long(o, "SaleType") ?? 1) == saleType) && (storeId == null || Long(o, "StoreId") == storeId)
                && (buyer == null || Long(o, "BuyerUid") == buyer) && (mobile == null || Str(o, "BuyerMobilePhone") == mobile)
                && (orderNo == null || (Str(o, "OrderNo") ?? "").Contains(orderNo))
                && (start == null || (DateTime)o["CreateTime"] >= start) && (end == null || (DateTime)o["CreateTime"] <= end));
            return ApiReply.Ok(PageOf(found.OrderByDescending(o => Long(o, "Id")), r.QLong("Page"), r.QLong("PageSize")));
        }
    }
}
