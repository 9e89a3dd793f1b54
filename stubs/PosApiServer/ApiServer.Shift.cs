// Stand-in for the retail back-office REST API, for tests and local runs: the store's shift schedule,
// shifts opened with a float and handed over with the counted cash, shift and day reports summed from
// the stored orders and their payments, store parameters (negative-stock sale) and staff accounts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace PosApiServer
{
    public partial class ApiServer
    {
        // Wire values of the program's enums (Common/EShiftsFlowingState, EOrderType, EOrderState,
        // EOrderBillType, EPaymentState, EPaymentType, EPaymentOrderType, EParametersKeyName, EOrderSaleType).
        private const int ShiftOpen = 1, ShiftPassed = 2;
        private const int ReportRefundOrder = 2, ReportOrderComplete = 5, ReportHangBill = 2, ReportNoMoneyBill = 3;
        private const int ReportPaymentSuccess = 3, ReportPay = 1, ReportRefund = 2, ReportSalePayment = 1;
        private const int ParameterSaleNegativeStock = 100000;

        private static readonly Dictionary<string, int> ShiftStateNames = Names("SignIn", ShiftOpen, "HandPass", ShiftPassed);
        private static readonly Dictionary<string, int> SaleTypeNames = Names("Retail", 1, "Online", 2, "Wholesale", 3);
        private static readonly Dictionary<string, int> ParameterNames = Names("IsSaleNegativeStock", ParameterSaleNegativeStock);

        partial void RegisterShiftRoutes()
        {
            Map("GET", "ShiftsManage/FindAny", r => ApiReply.Ok(Schedule(StoreOf(r)).DeepClone()));
            Map("POST", "ShiftsManage/Update", UpdateSchedule);
            Map("POST", "ShiftsFlowing/Create", OpenShift);
            Map("POST", "ShiftsFlowing/Pass", PassShift);
            Map("GET", "ShiftsFlowing/Preview", PreviewShift);
            Map("POST", "ShiftsFlowing/FindOne", FindShift);
            Map("GET", "ShiftsFlowing/Pager", ShiftPager);
            Map("GET", "SaleOrderReport/RealTimeGetStoreOrderDetail", DayReport);
            Map("GET", "SaleOrderReport/RealTimePager", DayReportPager);
            Map("GET", "Parameters/FindAny", FindParameters);
            Map("POST", "Parameters/Update", UpdateParameters);
            Map("GET", "Users/pager", UserPager);
            Map("POST", "Users/Create", r => SaveUser(r, true));
            Map("POST", "Users/Update", r => SaveUser(r, false));
        }

        // ---- shift schedule ----

        /// <summary>The store's schedule {StoreId, shiftsManageType, shiftsManage[]}: all-day (type 0) with no shifts when it has none.</summary>
        private JObject Schedule(JObject store)
        {
            if (db["shiftSchedules"] == null) db["shiftSchedules"] = new JArray();
            var schedule = Table("shiftSchedules").OfType<JObject>().FirstOrDefault(s => Long(s, "StoreId") == Long(store, "Id"));
            if (schedule == null)
                Table("shiftSchedules").Add(schedule = new JObject { ["StoreId"] = store["Id"], ["shiftsManageType"] = 0, ["shiftsManage"] = new JArray() });
            return schedule;
        }

        /// <summary>POST ShiftsManage/Update {shiftsManageType, shiftsManage[]}: the type and the times of the store's shifts (by Id).</summary>
        private ApiReply UpdateSchedule(ApiRequest r)
        {
            if (UserOf(r) == null) return ApiReply.Fail("Log in first.", "NotLoggedIn");
            var schedule = Schedule(StoreOf(r));
            long? type = Long(r.Body, "shiftsManageType");
            if (type != 0 && type != 1) return ApiReply.Fail("The schedule type is 0 (all-day) or 1 (shifts).", "BadShiftsManageType");
            var entries = (Field(r.Body, "shiftsManage") as JArray ?? new JArray()).OfType<JObject>().ToList();
            foreach (var e in entries)
            {
                if (ById((JArray)schedule["shiftsManage"], Long(e, "Id")) == null) return ApiReply.Fail("Shift " + Long(e, "Id") + " is not in the store's schedule.", "ShiftNotFound");
                foreach (var name in new[] { "startHour", "endHour" })
                    if (!(Long(e, name) >= 0 && Long(e, name) <= 23)) return ApiReply.Fail("Hours run from 0 to 23.", "BadTime");
                foreach (var name in new[] { "startMinute", "endMinute" })
                    if (!(Long(e, name) >= 0 && Long(e, name) <= 59)) return ApiReply.Fail("Minutes run from 0 to 59.", "BadTime");
            }
            schedule["shiftsManageType"] = type;
            foreach (var e in entries)
                foreach (var name in new[] { "startHour", "startMinute", "endHour", "endMinute" })
                    ById((JArray)schedule["shiftsManage"], Long(e, "Id"))[name] = Long(e, name);
            return ApiReply.Ok(null, "Shift schedule saved.");
        }

        // ---- shifts ----

        private JArray Shifts() => (JArray)(db["shiftsFlowing"] ?? (db["shiftsFlowing"] = new JArray()));

        private JObject OpenShiftOf(JObject user, JObject store) =>
            Shifts().OfType<JObject>().FirstOrDefault(s => Long(s, "CreateUid") == Long(user, "Id") && Long(s, "StoreId") == Long(store, "Id") && Long(s, "State") == ShiftOpen);

        /// <summary>POST ShiftsFlowing/Create {amount, shiftsId}: opens a shift of the logged-in cashier with the float; one open shift per cashier and store.</summary>
        private ApiReply OpenShift(ApiRequest r)
        {
            var user = UserOf(r);
            if (user == null) return ApiReply.Fail("Log in first.", "NotLoggedIn");
            var store = StoreOf(r);
            decimal? amount = Dec(r.Body, "amount");
            if (amount == null || amount < 0) return ApiReply.Fail("The float is an amount of zero or more.", "BadAmount");
            var open = OpenShiftOf(user, store);
            if (open != null)
                return ApiReply.Fail(Str(user, "UserName") + " already has shift " + Str(open, "ShiftsFlowingNo") + " open: hand it over first.", "ShiftOpen");

            var schedule = Schedule(store);
            long shiftsId = Long(r.Body, "shiftsId") ?? 0;
            var entry = ById((JArray)schedule["shiftsManage"], shiftsId);
            if (shiftsId != 0 && entry == null) return ApiReply.Fail("Shift " + shiftsId + " is not in the store's schedule.", "ShiftNotFound");
            if (shiftsId == 0 && Long(schedule, "shiftsManageType") != 0) return ApiReply.Fail("Pick one of the store's shifts.", "ShiftRequired");

            long id = Shifts().OfType<JObject>().Select(s => Long(s, "Id") ?? 0).DefaultIfEmpty(0).Max() + 1;
            var now = DateTime.Now;
            var shift = new JObject
            {
                ["Id"] = id, ["CompanyId"] = store["CompanyId"], ["StoreId"] = store["Id"], ["StoreName"] = store["StoreName"],
                ["ShiftsFlowingNo"] = "SF" + now.ToString("yyyyMMdd") + id.ToString("0000"),
                ["ShiftsId"] = shiftsId, ["ShiftsTypeId"] = entry?["shiftsTypeId"] ?? 0, ["ShiftsName"] = Str(entry, "shiftsTypeName") ?? "All day",
                ["State"] = ShiftOpen, ["StartAmount"] = Money(amount.Value), ["EndAmount"] = 0m, ["Remark"] = null, ["PassTime"] = null,
                ["CreateTime"] = now, ["CreateUid"] = user["Id"], ["CreateName"] = user["UserName"], ["CreateAccount"] = user["Account"],
            };
            Shifts().Add(shift);
            return ApiReply.Ok(null, "Signed in to " + Str(shift, "ShiftsName") + " with a float of " + amount.Value.ToString("0.00") + ".");
        }

        /// <summary>POST ShiftsFlowing/Pass {id, endAmount, remark}: hands an open shift over with the cash left in the drawer.</summary>
        private ApiReply PassShift(ApiRequest r)
        {
            if (UserOf(r) == null) return ApiReply.Fail("Log in first.", "NotLoggedIn");
            var shift = ById(Shifts(), Long(r.Body, "id"));
            if (shift == null || Long(shift, "StoreId") != Long(StoreOf(r), "Id")) return ApiReply.Fail("Shift " + Long(r.Body, "id") + " does not exist.", "ShiftNotFound");
            if (Long(shift, "State") != ShiftOpen) return ApiReply.Fail("Shift " + Str(shift, "ShiftsFlowingNo") + " has already been handed over.", "ShiftPassed");
            decimal? endAmount = Dec(r.Body, "endAmount");
            if (endAmount == null || endAmount < 0) return ApiReply.Fail("The cash left is an amount of zero or more.", "BadAmount");
            shift["State"] = ShiftPassed;
            shift["EndAmount"] = Money(endAmount.Value);
            shift["Remark"] = Str(r.Body, "remark");
            shift["PassTime"] = DateTime.Now;
            return ApiReply.Ok(ShiftView(shift), "Shift " + Str(shift, "ShiftsFlowingNo") + " handed over.");
        }

        /// <summary>GET ShiftsFlowing/Preview: the logged-in cashier's open shift with its figures so far.</summary>
        private ApiReply PreviewShift(ApiRequest r)
        {
            var user = UserOf(r);
            if (user == null) return ApiReply.Fail("Log in first.", "NotLoggedIn");
            var open = OpenShiftOf(user, StoreOf(r));
            return open == null ? ApiReply.Fail("No shift is open: sign in first.", "NoShift") : ApiReply.Ok(ShiftView(open));
        }

        /// <summary>POST ShiftsFlowing/FindOne, body the shift id (a number or its text).</summary>
        private ApiReply FindShift(ApiRequest r)
        {
            if (UserOf(r) == null) return ApiReply.Fail("Log in first.", "NotLoggedIn");
            long.TryParse(r.Body?.ToString(), out long id);
            var shift = ById(Shifts(), id);
            if (shift == null || Long(shift, "CompanyId") != Long(StoreOf(r), "CompanyId")) return ApiReply.Fail("Shift " + id + " does not exist.", "ShiftNotFound");
            return ApiReply.Ok(ShiftView(shift));
        }

        /// <summary>GET ShiftsFlowing/Pager?StoreId&amp;State&amp;CashierUid&amp;StartDate&amp;EndDate&amp;Page&amp;PageSize: shifts, newest first.</summary>
        private ApiReply ShiftPager(ApiRequest r)
        {
            if (UserOf(r) == null) return ApiReply.Fail("Log in first.", "NotLoggedIn");
            long storeId = r.QLong("StoreId") ?? (long)Long(StoreOf(r), "Id");
            int? state = EnumValue(r.Q("State"), ShiftStateNames);
            long? cashier = r.QLong("CashierUid");
            DateTime? from = QueryTime(r, "StartDate"), to = QueryTime(r, "EndDate");
            var rows = Shifts().OfType<JObject>()
                .Where(s => Long(s, "StoreId") == storeId && (state == null || Long(s, "State") == state) && (cashier == null || Long(s, "CreateUid") == cashier))
                .Where(s => (from == null || Time(s, "CreateTime") >= from) && (to == null || Time(s, "CreateTime") < to))
                .OrderByDescending(s => Long(s, "Id")).Select(ShiftView);
            return ApiReply.Ok(ReportPage(r, rows));
        }

        /// <summary>A shift as ShiftsFlowingDto, with figures summed from the cashier's orders between sign-in and hand-over.</summary>
        private JObject ShiftView(JObject shift)
        {
            var view = (JObject)shift.DeepClone();
            view["StateName"] = Long(shift, "State") == ShiftOpen ? "Signed in" : "Handed over";
            DateTime from = Time(shift, "CreateTime") ?? DateTime.MinValue, to = Time(shift, "PassTime") ?? DateTime.MaxValue;
            var orders = ReportOrders((long)Long(shift, "StoreId"), from, to, null).Where(o => Long(o, "CashierUid") == Long(shift, "CreateUid")).ToList();
            var sales = orders.Where(o => !IsRefundOrder(o)).ToList();
            var refunds = orders.Where(IsRefundOrder).ToList();
            var paymentGroup = PayWayGroups(sales, ReportPay);
            var refundGroup = PayWayGroups(refunds, ReportRefund);
            decimal saleOnly = sales.Sum(o => OrderAmount(o)), returned = refunds.Sum(o => OrderAmount(o));
            decimal saleReceipts = paymentGroup.Sum(g => (decimal)g["TotalAmount"]), refunded = refundGroup.Sum(g => (decimal)g["TotalAmount"]);
            int saleReceiptsCount = paymentGroup.Sum(g => (int)g["TotalCount"]), refundedCount = refundGroup.Sum(g => (int)g["TotalCount"]);

            view["SaleOnlyAmount"] = saleOnly; view["SaleOnlyCount"] = sales.Count;
            view["ReturnAmount"] = returned; view["ReturnCount"] = refunds.Count;
            view["SaleAmount"] = saleOnly + returned; view["SaleCount"] = orders.Count;
            view["SaleReceiptsAmount"] = saleReceipts; view["SaleReceiptsCount"] = saleReceiptsCount;
            view["ReceiptsAmount"] = view["BusinessAmount"] = saleReceipts + refunded;
            view["ReceiptsCount"] = view["BusinessCount"] = saleReceiptsCount + refundedCount;
            view["MolingAmount"] = sales.Sum(o => Dec(o, "WipeZeroAmount") ?? 0); view["MolingCount"] = sales.Count(o => Dec(o, "WipeZeroAmount") > 0);
            view["DiscountProductAmount"] = sales.Sum(o => LineDiscount(o));
            view["DiscountProductCount"] = sales.Count(o => LineDiscount(o) > 0);
            view["DiscountOrderAmount"] = sales.Sum(o => OrderDiscount(o));
            view["DiscountOrderCount"] = sales.Count(o => OrderDiscount(o) > 0);
            view["IntegralDeductionAmount"] = sales.Sum(o => Dec(o, "IntegralDeductionAmount") ?? 0);
            view["IntegralDeductionNum"] = sales.Count(o => Dec(o, "IntegralDeductionAmount") > 0);
            view["FirstOrderTime"] = orders.Count == 0 ? null : (JToken)orders.Min(o => Time(o, "CreateTime"));
            view["LastOrderTime"] = orders.Count == 0 ? null : (JToken)orders.Max(o => Time(o, "CreateTime"));
            view["PaymentGroup"] = paymentGroup;
            view["RefundGroup"] = refundGroup;
            return view;
        }

        // ---- day reports ----

        /// <summary>GET SaleOrderReport/RealTimeGetStoreOrderDetail?SaleType&amp;StoreId&amp;StartTime&amp;EndTime: the store's figures from StartTime (to EndTime, else for that day).</summary>
        private ApiReply DayReport(ApiRequest r)
        {
            if (UserOf(r) == null) return ApiReply.Fail("Log in first.", "NotLoggedIn");
            var store = r.QLong("StoreId") == null ? StoreOf(r) : ById(Table("stores"), r.QLong("StoreId"));
            DateTime? from = QueryTime(r, "StartTime");
            if (store == null) return ApiReply.Fail("Store " + r.QLong("StoreId") + " does not exist.", "StoreNotFound");
            if (from == null) return ApiReply.Fail("Give the day (StartTime).", "StartTimeRequired");
            return ApiReply.Ok(DayCollect(store, from.Value, QueryTime(r, "EndTime") ?? from.Value.Date.AddDays(1), EnumValue(r.Q("SaleType"), SaleTypeNames)));
        }

        /// <summary>GET SaleOrderReport/RealTimePager?SaleType&amp;StoreId&amp;StartTime&amp;EndTime&amp;Page&amp;PageSize: one row per day with orders, newest first.</summary>
        private ApiReply DayReportPager(ApiRequest r)
        {
            if (UserOf(r) == null) return ApiReply.Fail("Log in first.", "NotLoggedIn");
            var store = r.QLong("StoreId") == null ? StoreOf(r) : ById(Table("stores"), r.QLong("StoreId"));
            if (store == null) return ApiReply.Fail("Store " + r.QLong("StoreId") + " does not exist.", "StoreNotFound");
            int? saleType = EnumValue(r.Q("SaleType"), SaleTypeNames);
            var days = ReportOrders((long)Long(store, "Id"), QueryTime(r, "StartTime") ?? DateTime.MinValue, QueryTime(r, "EndTime") ?? DateTime.MaxValue, saleType)
                .Select(o => Time(o, "CreateTime").Value.Date).Distinct().OrderByDescending(d => d);
            return ApiReply.Ok(ReportPage(r, days.Select(d => DayCollect(store, d, d.AddDays(1), saleType))));
        }

        /// <summary>The store's orders in [from, to) as StoreOrderCollectDto, with the takings of each pay way (PaymentDay).</summary>
        private JObject DayCollect(JObject store, DateTime from, DateTime to, int? saleType)
        {
            var orders = ReportOrders((long)Long(store, "Id"), from, to, saleType).ToList();
            var sales = orders.Where(o => !IsRefundOrder(o)).ToList();
            var refunds = orders.Where(IsRefundOrder).ToList();
            var paid = PayWayGroups(sales, ReportPay).ToDictionary(g => (long)g["PayWayId"]);
            var refunded = PayWayGroups(refunds, ReportRefund).ToDictionary(g => (long)g["PayWayId"]);
            var paymentDay = new JArray(paid.Keys.Union(refunded.Keys).Select(id => new JObject
            {
                ["PayWayId"] = id, ["PayWayName"] = (paid.TryGetValue(id, out var p) ? p : refunded[id])["PayWayName"],
                ["RealityNum"] = p?["TotalCount"] ?? 0, ["RealityAmount"] = p?["TotalAmount"] ?? 0m,
                ["RefundNum"] = refunded.TryGetValue(id, out var b) ? b["TotalCount"] : 0, ["RefundAmount"] = b?["TotalAmount"] ?? 0m,
                ["DayTime"] = from.Date, ["CompanyId"] = store["CompanyId"], ["StoreId"] = store["Id"], ["StoreName"] = store["StoreName"],
            }));
            decimal saleAmount = sales.Sum(o => OrderAmount(o)), refundAmount = refunds.Sum(o => OrderAmount(o));
            decimal payAmount = paid.Values.Sum(g => (decimal)g["TotalAmount"]), payRefundAmount = refunded.Values.Sum(g => (decimal)g["TotalAmount"]);
            int payNum = paid.Values.Sum(g => (int)g["TotalCount"]), payRefundNum = refunded.Values.Sum(g => (int)g["TotalCount"]);
            return new JObject
            {
                ["Id"] = Long(store, "Id") * 100000000 + long.Parse(from.ToString("yyyyMMdd")),
                ["Date"] = from.Date, ["FirstTime"] = orders.Count == 0 ? from : orders.Min(o => Time(o, "CreateTime")),
                ["LastTime"] = orders.Count == 0 ? from : orders.Max(o => Time(o, "CreateTime")),
                ["CompanyId"] = store["CompanyId"], ["StoreId"] = store["Id"], ["StoreName"] = store["StoreName"],
                ["SaleNum"] = sales.Count, ["SaleAmount"] = saleAmount, ["RefundNum"] = refunds.Count, ["RefundAmount"] = refundAmount,
                ["RealSaleNum"] = orders.Count, ["RealSaleAmount"] = saleAmount + refundAmount, ["PureSaleAmount"] = saleAmount + refundAmount,
                ["WipeZeroAmount"] = sales.Sum(o => Dec(o, "WipeZeroAmount") ?? 0), ["WipeZeroNum"] = sales.Count(o => Dec(o, "WipeZeroAmount") > 0),
                ["HangNum"] = sales.Count(o => Long(o, "BillType") == ReportHangBill),
                ["HangAmount"] = sales.Where(o => Long(o, "BillType") == ReportHangBill).Sum(o => OrderAmount(o)),
                ["NoMoneyNum"] = sales.Count(o => Long(o, "BillType") == ReportNoMoneyBill),
                ["AutomaticPreferentialAmount"] = sales.Sum(o => LineDiscount(o)),
                ["AutomaticPreferentialNum"] = sales.Count(o => LineDiscount(o) > 0),
                ["ManualPreferentialAmount"] = sales.Sum(o => OrderDiscount(o)),
                ["ManualPreferentialNum"] = sales.Count(o => OrderDiscount(o) > 0),
                ["IntegralDeductionAmount"] = sales.Sum(o => Dec(o, "IntegralDeductionAmount") ?? 0),
                ["DeductionIntegral"] = sales.Sum(o => Dec(o, "DeductionIntegral") ?? 0), ["DeductionNum"] = sales.Count(o => Dec(o, "DeductionIntegral") > 0),
                ["MemberNum"] = sales.Count(o => Long(o, "BuyerUid") > 0), ["MemberAmount"] = sales.Where(o => Long(o, "BuyerUid") > 0).Sum(o => OrderAmount(o)),
                ["PaymentNum"] = payNum, ["PaymenAmount"] = payAmount, ["PaymentRefundNum"] = payRefundNum, ["PaymenRefundAmount"] = payRefundAmount,
                ["PaymentTotalNum"] = payNum + payRefundNum, ["PaymenTotalAmount"] = payAmount + payRefundAmount,
                ["ActualTotalNum"] = payNum + payRefundNum, ["ActualTotalAmount"] = payAmount + payRefundAmount,
                ["PaymentDay"] = paymentDay,
            };
        }

        // ---- orders and payments, as the report sums read them ----

        /// <summary>Completed orders of the store created in [from, to), of the sale type when one is given.</summary>
        private IEnumerable<JObject> ReportOrders(long storeId, DateTime from, DateTime to, int? saleType) =>
            Table("orders").OfType<JObject>().Where(o => Long(o, "StoreId") == storeId && Long(o, "State") == ReportOrderComplete
                && Time(o, "CreateTime") >= from && Time(o, "CreateTime") < to && (saleType == null || Long(o, "SaleType") == null || Long(o, "SaleType") == saleType));

        private static bool IsRefundOrder(JObject order) => Long(order, "Type") == ReportRefundOrder;

        /// <summary>商品优惠: what the lines came to below their list prices (member, offer, gift or changed prices).</summary>
        private static decimal LineDiscount(JObject order) => (Dec(order, "ProductTotalAmount") ?? 0) - (Dec(order, "TotalAmount") ?? 0);

        /// <summary>整单优惠: what the whole order was changed down by.</summary>
        private static decimal OrderDiscount(JObject order) => Dec(order, "OrderChangeAmount") ?? 0;

        /// <summary>An order's amount; a refund's as a negative amount.</summary>
        private static decimal OrderAmount(JObject order) =>
            IsRefundOrder(order) ? -Math.Abs(Dec(order, "OrderAmount") ?? 0) : Dec(order, "OrderAmount") ?? 0;

        /// <summary>The successful payments of the orders, per pay way (PayWayReceiptStatisticsDto); refunds as negative amounts.</summary>
        private JArray PayWayGroups(List<JObject> orders, int type)
        {
            var ids = new HashSet<long?>(orders.Select(o => Long(o, "Id")));
            return new JArray(Table("payments").OfType<JObject>()
                .Where(p => Long(p, "OrderType") == ReportSalePayment && ids.Contains(Long(p, "SourceId")) && Long(p, "State") == ReportPaymentSuccess)
                .GroupBy(p => Long(p, "BaseId") ?? 0).OrderBy(g => g.Key)
                .Select(g => new JObject
                {
                    ["PayWayId"] = g.Key, ["PayWayName"] = Str(g.First(), "PayWayName"), ["Type"] = type, ["TotalCount"] = g.Count(),
                    ["TotalAmount"] = g.Sum(p => type == ReportRefund ? -Math.Abs(Dec(p, "PaymentAmount") ?? 0) : Dec(p, "PaymentAmount") ?? 0),
                }));
        }

        private static DateTime? Time(JToken o, string name)
        {
            var v = Field(o, name);
            if (v == null || v.Type == JTokenType.Null) return null;
            return v.Type == JTokenType.Date ? (DateTime)v : DateTime.TryParse(v.ToString(), CultureInfo.InvariantCulture, DateTimeStyles.None, out var t) ? t : (DateTime?)null;
        }

        /// <summary>A time in the query, written as the program writes DateTime.ToString() (its culture) or ISO.</summary>
        private static DateTime? QueryTime(ApiRequest r, string name) =>
            DateTime.TryParse(r.Q(name), CultureInfo.CurrentCulture, DateTimeStyles.None, out var t) || DateTime.TryParse(r.Q(name), CultureInfo.InvariantCulture, DateTimeStyles.None, out t) ? t : (DateTime?)null;

        /// <summary>One page of rows as PageInfoResponseModel (Page from 1, PageSize 10 unless given).</summary>
        private static JObject ReportPage(ApiRequest r, IEnumerable<JObject> rows)
        {
            var all = rows.ToList();
            int page = (int)Math.Max(1, r.QLong("Page") ?? 1), size = (int)Math.Max(1, r.QLong("PageSize") ?? 10);
            return new JObject
            {
                ["Page"] = page, ["PageSize"] = size, ["TotalCount"] = all.Count, ["PageCount"] = (all.Count + size - 1) / size,
                ["Data"] = new JArray(all.Skip((page - 1) * size).Take(size)),
            };
        }

        // ---- store parameters: each one is a field of the store record ----

        private static readonly Dictionary<int, (string Field, string Title)> StoreParameters =
            new Dictionary<int, (string, string)> { [ParameterSaleNegativeStock] = ("IsSaleNegativeStock", "是否允许负库存销售") };

        /// <summary>GET Parameters/FindAny?CompanyId&amp;StoreId&amp;KeyNames: the parameters of the company's stores (KeyValue "1"/"0").</summary>
        private ApiReply FindParameters(ApiRequest r)
        {
            var user = UserOf(r);
            if (user == null) return ApiReply.Fail("Log in first.", "NotLoggedIn");
            long? storeId = r.QLong("StoreId");
            var keys = (r.Q("KeyNames") ?? "").Split(',').Select(k => EnumValue(k.Trim(), ParameterNames)).Where(k => k != null).ToList();
            var list = new JArray();
            foreach (var store in Table("stores").OfType<JObject>().Where(s => Long(s, "CompanyId") == Long(user, "CompanyId") && (storeId == null || Long(s, "Id") == storeId)))
                foreach (var p in StoreParameters.Where(p => keys.Count == 0 || keys.Contains(p.Key)))
                    list.Add(new JObject
                    {
                        ["Id"] = store["Id"], ["CompanyId"] = store["CompanyId"], ["StoreId"] = store["Id"], ["KeyName"] = p.Key,
                        ["KeyValue"] = Bool(store, p.Value.Field) ? "1" : "0", ["KeyNameTitle"] = p.Value.Title,
                    });
            return ApiReply.Ok(list);
        }

        /// <summary>POST Parameters/Update, body [ {StoreId, KeyName, KeyValue "1"/"0"/"true"/"false"} ]: all saved or none.</summary>
        private ApiReply UpdateParameters(ApiRequest r)
        {
            var user = UserOf(r);
            if (user == null) return ApiReply.Fail("Log in first.", "NotLoggedIn");
            var changes = new List<(JObject Store, string Field, bool Value)>();
            foreach (var p in (r.Body as JArray ?? new JArray()).OfType<JObject>())
            {
                var store = ById(Table("stores"), Long(p, "StoreId"));
                int? key = EnumValue(Str(p, "KeyName"), ParameterNames);
                string value = Str(p, "KeyValue")?.Trim().ToLowerInvariant();
                if (store == null || Long(store, "CompanyId") != Long(user, "CompanyId")) return ApiReply.Fail("Store " + Long(p, "StoreId") + " does not exist.", "StoreNotFound");
                if (key == null || !StoreParameters.ContainsKey(key.Value)) return ApiReply.Fail("Parameter " + Str(p, "KeyName") + " cannot be changed.", "ParameterNotFound");
                if (!new[] { "1", "0", "true", "false" }.Contains(value)) return ApiReply.Fail("The value of " + StoreParameters[key.Value].Title + " is 1 or 0.", "BadValue");
                changes.Add((store, StoreParameters[key.Value].Field, value == "1" || value == "true"));
            }
            if (changes.Count == 0) return ApiReply.Fail("No parameter to save.", "NoParameters");
            foreach (var c in changes) c.Store[c.Field] = c.Value;
            return ApiReply.Ok(null, "Parameters saved.");
        }

        // ---- staff accounts ----

        private IEnumerable<JObject> StoreUsers(JObject store) =>
            Table("users").OfType<JObject>().Where(u => Long(u, "CompanyId") == Long(store, "CompanyId") && (Str(u, "StoreLoginIds") ?? "").Split(',').Contains(Str(store, "Id")));

        private static JObject UserView(JObject user)
        {
            var view = (JObject)user.DeepClone();
            view.Remove("Password");
            return view;
        }

        /// <summary>GET Users/pager?Page&amp;PageSize: the accounts of the logged-in store, by Id.</summary>
        private ApiReply UserPager(ApiRequest r)
        {
            if (UserOf(r) == null) return ApiReply.Fail("Log in first.", "NotLoggedIn");
            return ApiReply.Ok(ReportPage(r, StoreUsers(StoreOf(r)).OrderBy(u => Long(u, "Id")).Select(UserView)));
        }

        /// <summary>
        /// POST Users/Create or Users/Update, body UsersInfo: a new account of the logged-in store (its account number the next free one
        /// unless given), or the name, mobile, store roles and state of one (by id). An account number or a mobile another account has is refused.
        /// </summary>
        private ApiReply SaveUser(ApiRequest r, bool create)
        {
            var caller = UserOf(r);
            if (caller == null) return ApiReply.Fail("Log in first.", "NotLoggedIn");
            var store = StoreOf(r);
            var user = create ? null : StoreUsers(store).FirstOrDefault(u => Str(u, "Id") == Str(r.Body, "id"));
            if (!create && user == null) return ApiReply.Fail("Account " + Str(r.Body, "id") + " does not exist.", "UserNotFound");
            string name = Str(r.Body, "userName")?.Trim(), mobile = Str(r.Body, "mobile")?.Trim(), account = Str(r.Body, "account")?.Trim();
            long state = Long(r.Body, "state") ?? 1;
            if (string.IsNullOrEmpty(name)) return ApiReply.Fail("Enter the name.", "NameRequired");
            if (state < 1 || state > 3) return ApiReply.Fail("The state is 1 (normal), 2 (paused) or 3 (logged out).", "BadState");
            if (!create || account == "0") account = null;
            if (account != null && !long.TryParse(account, out _)) return ApiReply.Fail("The account is a number.", "BadAccount");
            var other = Table("users").OfType<JObject>().FirstOrDefault(u => u != user
                && (account != null && Str(u, "Account") == account || !string.IsNullOrEmpty(mobile) && Str(u, "Mobile") == mobile));
            if (other != null) return ApiReply.Fail("Account " + Str(other, "Account") + " already has that " + (account != null && Str(other, "Account") == account ? "account number." : "mobile."), "DuplicateAccount");

            if (create)
            {
                long id = Table("users").OfType<JObject>().Max(u => Long(u, "Id") ?? 0) + 1;
                user = new JObject
                {
                    ["Id"] = id, ["Uid"] = id, ["CompanyId"] = store["CompanyId"],
                    ["Account"] = account != null ? long.Parse(account) : Table("users").OfType<JObject>().Max(u => Long(u, "Account") ?? 0) + 1,
                    ["StoreLoginIds"] = store["Id"].ToString(), ["StoreDataIds"] = store["Id"].ToString(), ["Type"] = Long(r.Body, "type") ?? 2,
                    ["LoginCount"] = 0, ["CreateTime"] = DateTime.Now, ["CreateUid"] = caller["Id"],
                };
                Table("users").Add(user);
            }
            else
            {
                user["UpdateTime"] = DateTime.Now;
                user["UpdateUid"] = caller["Id"];
            }
            user["UserName"] = name;
            user["Mobile"] = mobile;
            user["StoreRoleIds"] = Str(r.Body, "storeRoleIds") ?? "";
            user["State"] = state;
            return ApiReply.Ok(UserView(user), create ? "Account created." : "Account saved.");
        }
    }
}
