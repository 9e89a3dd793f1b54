// Stand-in for the retail back-office REST API, for tests and local runs: stock and goods —
// stock-taking (goods for a target, create, query, by id, count, confirm differences, audit, profit
// and loss), goods receipts (stock-in orders) and their audit, shelf locations, the goods list, the
// category tree and the brands, all computed from the products and stock of the seed. Stock-taking
// replies are read through WebApiHelper, whose models take code "200" as success.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace PosApiServer
{
    public partial class ApiServer
    {
        // Wire values: stock-taking state; how a count is entered (1 replaces the count, 2 adds to it);
        // EAuditState and EStockInSource of stock-in orders.
        private const int TakingPending = 1, TakingAudited = 2, TakingRejected = 3;
        private const int CountAdds = 2;
        private static readonly string[] TakingStateNames = { "", "Pending audit", "Audited", "Rejected" };
        private static readonly Dictionary<string, int> AuditStateNames = Names("Unaudited", 0, "AuditPass", 1, "AuditFailed", 2);
        private static readonly Dictionary<string, int> StockInSourceNames = Names("Other", 0, "Group", 1);

        partial void RegisterStockRoutes()
        {
            Map("GET", "StockTaking/StockTakingDetai", StockTakingGoods);
            Map("GET", "StockTaking/Profitloss", StockTakingProfitloss);
            Map("GET", "StockTaking/{id}", r => FindTaking(r, false, out var taking) ?? Done(taking.DeepClone(), null));
            Map("GET", "StockTaking", r => Done(PageOf(Takings(r, null).Select(t => t.DeepClone()), r), null));
            Map("POST", "StockTaking", StockTakingCreate);
            Map("POST", "StockTaking/Inventory/{id}", StockTakingCount);
            Map("POST", "StockTaking/Confirm/{id}", StockTakingConfirm);
            Map("POST", "StockTaking/Audit/{id}", StockTakingAudit);
            Map("GET", "StockInOrder/GetPagerList", StockInList);
            Map("GET", "StockInOrder/{id}", r =>
            {
                var order = ById(Table("stockInOrders"), long.TryParse(r.RouteValues["id"], out var id) ? id : (long?)null);
                return order == null ? ApiReply.Fail("Stock-in order " + r.RouteValues["id"] + " does not exist.", "NotFound") : ApiReply.Ok(StockInView(order));
            });
            Map("POST", "StockInOrder/Audit", StockInAudit);
            Map("GET", "ProductContainer/FindAnyAll", ContainerList);
            Map("POST", "ProductContainer/GetProductContainerById", r =>
            {
                var container = ById(Table("productContainers"), BodyId(r));
                return container == null ? ApiReply.Fail("This shelf location does not exist.", "NotFound") : ApiReply.Ok(ContainerView(container));
            });
            Map("POST", "ProductContainer/CreateOrUpdate", ContainerSave);
            Map("POST", "ProductContainer/Delete", r =>
            {
                var container = ById(Table("productContainers"), BodyId(r));
                if (container == null) return ApiReply.Fail("This shelf location does not exist.", "NotFound");
                container.Remove();
                return ApiReply.Ok(true);
            });
            Map("POST", "ProductContainer/SetProductContainer", ContainerSetGoods);
            Map("GET", "Product/GetPagerList", GoodsList);
            Map("GET", "ProductCategory/GetTree", r => ApiReply.Ok(new JArray(CategoryNodes(r.QLong("ParentId") ?? 0, r.QBool("WithProductCount")))));
            Map("GET", "Brand/FindAnyAll", r => ApiReply.Ok(new JArray(Table("brands").OfType<JObject>().Select(b => new JObject
            {
                ["Id"] = b["Id"], ["id"] = Str(b, "Id"), ["brandName"] = b["BrandName"],
                ["productNum"] = Table("products").OfType<JObject>().Count(p => Long(p, "BrandId") == Long(b, "Id")).ToString(),
            }))));
        }

        // ---- shared helpers ----

        private static ApiReply Done(JToken data, string message) => new ApiReply { Successed = true, Code = "200", Message = message, Data = data };

        private static long? BodyId(ApiRequest r) => long.TryParse(r.Body?.ToString(), out var id) ? id : (long?)null;

        /// <summary>A quantity as JSON: whole numbers without a fraction (100, not 100.0).</summary>
        private static JToken Quantity(decimal? d) => d == null ? JValue.CreateNull() : d == decimal.Truncate(d.Value) ? new JValue((long)d.Value) : new JValue(d.Value);

        private static DateTime? Time(string text) => DateTime.TryParse(text, out var time) ? time : (DateTime?)null;

        /// <summary>Whether the time lies between the bounds given; an end date without a time counts to the end of its day.</summary>
        private static bool Within(DateTime? when, string from, string to)
        {
            DateTime? start = Time(from), end = Time(to);
            if (end?.TimeOfDay == TimeSpan.Zero) end = end.Value.AddDays(1).AddTicks(-1);
            return (start == null || when >= start) && (end == null || when <= end);
        }

        /// <summary>One page of the rows in the shape of PageInfoResponseModel (Page and PageSize from the query, 10 a page by default).</summary>
        private static JObject PageOf(IEnumerable<JToken> rows, ApiRequest r)
        {
            var all = rows.ToList();
            int size = (int)Math.Max(1, r.QLong("PageSize") ?? 10), page = (int)Math.Max(1, r.QLong("Page") ?? 1);
            return new JObject
            {
                ["Page"] = page, ["PageSize"] = size, ["TotalCount"] = all.Count, ["PageCount"] = (all.Count + size - 1) / size,
                ["Data"] = new JArray(all.Skip((page - 1) * size).Take(size)),
            };
        }

        /// <summary>Whether the category or one of its parents is among the ids.</summary>
        private bool InCategories(long? id, ICollection<string> ids)
        {
            for (var category = ById(Table("categories"), id); category != null; category = ById(Table("categories"), Long(category, "ParentId")))
                if (ids.Contains(Str(category, "Id"))) return true;
            return false;
        }

        private static IEnumerable<long> SkuIdsOn(JObject container) => (container["ProductSkuIds"] as JArray ?? new JArray()).Select(x => (long)x);

        // ---- stock-taking ----

        /// <summary>A stock-taking line for a SKU in the shape of StockTakingDetail: system stock and price of now, not counted yet.</summary>
        private static JObject TakingLine(JObject p, JObject s) => new JObject
        {
            ["productId"] = p["Id"], ["productCode"] = p["ProductCode"], ["productName"] = p["ProductName"], ["imageUrl"] = p["ImageUrl"],
            ["productSkuId"] = s["Id"], ["productSkuName"] = s["ProductSkuName"], ["barCode"] = s["BarCode"], ["unit"] = p["UnitName"],
            ["batchNo"] = "", ["productionDate"] = "", ["listBatch"] = new JArray(), ["mode"] = 1,
            ["stockNum"] = Quantity(Dec(s, "Stock") ?? 0), ["sysPrice"] = Dec(s, "SysPrice") ?? 0,
            ["inventoryNum"] = JValue.CreateNull(), ["isStockTaking"] = false, ["diffConfirm"] = true,
        };

        /// <summary>GET StockTaking/StockTakingDetai: the goods a stock-taking of a mode covers (10 all or the SKU ids of Target, 20 the categories of Target, 30 its shelf locations).</summary>
        private ApiReply StockTakingGoods(ApiRequest r)
        {
            long mode = r.QLong("Mode") ?? 0;
            var targets = Ids(r.Q("Target"));
            if ((mode == 20 || mode == 30) && targets.Count == 0)
                return ApiReply.Fail("Choose the " + (mode == 20 ? "categories" : "shelf locations") + " to count first.", "TargetRequired");
            var onShelves = Table("productContainers").OfType<JObject>().Where(c => targets.Contains(Str(c, "Id"))).SelectMany(SkuIdsOn).ToList();
            Func<JObject, JObject, bool> covered;
            switch (mode)
            {
                case 10: covered = (p, s) => targets.Count == 0 || targets.Contains(Str(s, "Id")); break;
                case 20: covered = (p, s) => InCategories(Long(p, "CategoryId"), targets); break;
                case 30: covered = (p, s) => onShelves.Contains((long)Long(s, "Id")); break;
                default: return ApiReply.Fail("Stock-taking mode " + mode + " is not known.", "BadMode");
            }
            return Done(new JArray(Skus().Where(x => covered(x.Product, x.Sku)).Select(x => TakingLine(x.Product, x.Sku))), null);
        }

        /// <summary>Works out each line's profit or loss (counted against system stock, at the system price) and the sheet's totals.</summary>
        private static void Refresh(JObject taking)
        {
            var lines = taking["details"].OfType<JObject>().ToList();
            foreach (var line in lines)
            {
                decimal difference = Bool(line, "isStockTaking") ? (Dec(line, "inventoryNum") ?? 0) - (Dec(line, "stockNum") ?? 0) : 0;
                line["profitLossNumber"] = Quantity(difference);
                line["profitLossAmount"] = Money(difference * (Dec(line, "sysPrice") ?? 0));
            }
            taking["number"] = lines.Count;
            taking["isDiff"] = lines.Any(l => Dec(l, "profitLossNumber") != 0);
            taking["stateName"] = TakingStateNames[(int)taking["state"]];
        }

        /// <summary>POST StockTaking: StockTakingCreateRequestModel → a stock-taking of the goods of its details, pending audit.</summary>
        private ApiReply StockTakingCreate(ApiRequest r)
        {
            var wanted = Field(r.Body, "details") as JArray;
            if (wanted == null || wanted.Count == 0) return ApiReply.Fail("Add the goods to count first.", "NoGoods");
            var takings = Stored("stockTakings");
            long id = NextId(takings, 1), lineId = NextId(takings.SelectMany(t => t["details"]), 1);
            var details = new JArray();
            foreach (var item in wanted.OfType<JObject>())
            {
                var (p, s) = FindSku(Long(item, "productSkuId"), Str(item, "barCode"));
                if (s == null) return ApiReply.Fail("Goods " + (Str(item, "barCode") ?? Str(item, "productSkuId")) + " do not exist.", "GoodsNotFound");
                var line = TakingLine(p, s);
                line["id"] = lineId++;
                line["inventoryId"] = id;
                line["batchNo"] = Str(item, "batchNo") ?? "";
                line["productionDate"] = Str(item, "productionDate") ?? "";
                details.Add(line);
            }
            var store = ById(Table("stores"), Long(r.Body, "storeId")) ?? StoreOf(r);
            var user = UserOf(r);
            long mode = Long(r.Body, "mode") ?? 10;
            var taking = new JObject
            {
                ["id"] = id, ["no"] = "PD" + DateTime.Now.ToString("yyyyMMdd") + id.ToString("0000"),
                ["companyId"] = store?["CompanyId"], ["storeId"] = store?["Id"], ["storeName"] = store?["StoreName"],
                ["state"] = TakingPending, ["mode"] = mode, ["target"] = Str(r.Body, "target"),
                ["modeName"] = mode == 20 ? "By category" : mode == 30 ? "By shelf location" : mode == 40 ? "New batch" : "By scan",
                ["createUid"] = user?["Id"], ["createUserName"] = user?["UserName"], ["createTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                ["details"] = details,
            };
            Refresh(taking);
            takings.Add(taking);
            return Done(taking.DeepClone(), "Stock-taking " + taking["no"] + " created with " + details.Count + " goods.");
        }

        /// <summary>The stock-takings a query asks for (store, state or else the given one, sheet no., differences, goods name, auditor, creation dates), newest first.</summary>
        private IEnumerable<JObject> Takings(ApiRequest r, int? defaultState)
        {
            long? storeId = r.QLong("storeId"), state = r.QLong("state") > 0 ? r.QLong("state") : defaultState;
            string no = r.Q("inventoryNo"), name = r.Q("productName"), auditor = r.Q("auditUid"), isDiff = r.Q("isDiff");
            var dates = (r.Q("CreateTimes") ?? "").Split(','); // createTimes (from) and CreateTimes (to) arrive as one list
            return Stored("stockTakings").OfType<JObject>().Where(t =>
                    (storeId == null || Long(t, "storeId") == storeId) && (state == null || Long(t, "state") == state)
                    && (no == null || Str(t, "no").IndexOf(no, StringComparison.OrdinalIgnoreCase) >= 0)
                    && (isDiff == null || Bool(t, "isDiff").ToString().Equals(isDiff, StringComparison.OrdinalIgnoreCase))
                    && (auditor == null || Str(t, "auditUid") == auditor)
                    && (name == null || t["details"].Any(l => Str(l, "productName").IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0))
                    && Within(Time(Str(t, "createTime")), dates[0], dates.Length > 1 ? dates[1] : null))
                .OrderByDescending(t => Long(t, "id"));
        }

        /// <summary>The stock-taking of the route's id (for a change: still pending audit), or the refusal.</summary>
        private ApiReply FindTaking(ApiRequest r, bool toChange, out JObject taking)
        {
            taking = ById(Stored("stockTakings"), long.TryParse(r.RouteValues["id"], out var id) ? id : (long?)null);
            if (taking == null) return ApiReply.Fail("Stock-taking " + r.RouteValues["id"] + " does not exist.", "NotFound");
            if (toChange && Long(taking, "state") != TakingPending)
                return ApiReply.Fail("Stock-taking " + taking["no"] + " is " + Str(taking, "stateName").ToLowerInvariant() + " and can no longer change.", "NotPending");
            return null;
        }

        /// <summary>The sheet's lines named by the body's items ({id, inventoryNum, …}) with the item's quantity, or the refusal of an unknown line.</summary>
        private static ApiReply LinesOf(JToken body, JObject taking, out List<(JObject Line, JObject Item, decimal? Num)> lines)
        {
            lines = new List<(JObject, JObject, decimal?)>();
            foreach (var item in (body as JArray ?? new JArray()).OfType<JObject>())
            {
                var line = taking["details"].OfType<JObject>().FirstOrDefault(l => Long(l, "id") == Long(item, "id"));
                if (line == null) return ApiReply.Fail("Line " + Str(item, "id") + " is not on stock-taking " + taking["no"] + ".", "LineNotFound");
                lines.Add((line, item, Dec(item, "inventoryNum")));
            }
            return null;
        }

        /// <summary>POST StockTaking/Inventory/{id}: counts [{id, mode, inventoryNum}]; mode 2 adds to the count so far, a null count leaves the line uncounted.</summary>
        private ApiReply StockTakingCount(ApiRequest r)
        {
            var refusal = FindTaking(r, true, out var taking);
            if (refusal != null) return refusal;
            if ((refusal = LinesOf(r.Body, taking, out var lines)) != null) return refusal;
            var counts = lines.Where(x => x.Num != null).Select(x => (x.Line, Mode: Long(x.Item, "mode") ?? 1,
                Total: x.Num.Value + (Long(x.Item, "mode") == CountAdds && Bool(x.Line, "isStockTaking") ? Dec(x.Line, "inventoryNum") ?? 0 : 0))).ToList();
            var below = counts.FirstOrDefault(x => x.Total < 0);
            if (below.Line != null) return ApiReply.Fail("The count of " + below.Line["productName"] + " cannot be below zero.", "NegativeCount");
            foreach (var (line, mode, total) in counts)
            {
                line["mode"] = mode;
                line["inventoryNum"] = Quantity(total);
                line["isStockTaking"] = true;
                line["diffConfirm"] = total == (Dec(line, "stockNum") ?? 0);
            }
            Refresh(taking);
            return Done(taking.DeepClone(), counts.Count + " goods counted, " + (lines.Count - counts.Count) + " left uncounted.");
        }

        /// <summary>POST StockTaking/Confirm/{id}: confirms the differences of [{id, inventoryNum}] with the quantity found.</summary>
        private ApiReply StockTakingConfirm(ApiRequest r)
        {
            var refusal = FindTaking(r, true, out var taking);
            if (refusal != null) return refusal;
            if ((refusal = LinesOf(r.Body, taking, out var lines)) != null) return refusal;
            var below = lines.FirstOrDefault(x => x.Num < 0);
            if (below.Line != null) return ApiReply.Fail("The quantity of " + below.Line["productName"] + " cannot be below zero.", "NegativeCount");
            foreach (var (line, _, num) in lines)
            {
                if (num != null)
                {
                    line["inventoryNum"] = Quantity(num);
                    line["isStockTaking"] = true;
                }
                line["diffConfirm"] = true;
            }
            Refresh(taking);
            return Done(taking.DeepClone(), lines.Count + " differences confirmed.");
        }

        /// <summary>POST StockTaking/Audit/{id}: {state 2 approves, 3 rejects, auditNote}; approving needs every difference confirmed and sets each counted SKU's stock to its count.</summary>
        private ApiReply StockTakingAudit(ApiRequest r)
        {
            var refusal = FindTaking(r, true, out var taking);
            if (refusal != null) return refusal;
            long state = Long(r.Body, "state") ?? 0;
            if (state != TakingAudited && state != TakingRejected) return ApiReply.Fail("Approve (2) or reject (3) the stock-taking.", "BadState");
            var lines = taking["details"].OfType<JObject>().ToList();
            int open = lines.Count(l => !Bool(l, "diffConfirm"));
            if (state == TakingAudited && open > 0) return ApiReply.Fail(open + " differences of " + taking["no"] + " are not confirmed yet.", "DifferencesOpen");
            if (state == TakingAudited)
                foreach (var line in lines.Where(l => Bool(l, "isStockTaking")))
                {
                    var sku = FindSku(Long(line, "productSkuId"), null).Sku;
                    if (sku != null) sku["Stock"] = Quantity(Dec(line, "inventoryNum"));
                }
            var user = UserOf(r);
            taking["state"] = state;
            taking["auditUid"] = user?["Id"];
            taking["auditUserName"] = user?["UserName"];
            taking["auditTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            taking["auditNote"] = Str(r.Body, "auditNote");
            Refresh(taking);
            return Done(taking.DeepClone(), state == TakingAudited ? "Approved: stock set to the counted quantities." : "Rejected.");
        }

        /// <summary>GET StockTaking/Profitloss: the counted lines (goods name filter on the line) of the audited stock-takings, or of the state asked for.</summary>
        private ApiReply StockTakingProfitloss(ApiRequest r)
        {
            string name = r.Q("productName");
            var rows = from taking in Takings(r, TakingAudited)
                       from line in taking["details"].OfType<JObject>()
                       where Bool(line, "isStockTaking") && (name == null || Str(line, "productName").IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0)
                       select Row(taking, line);
            return Done(PageOf(rows, r), null);

            JObject Row(JObject sheet, JObject counted)
            {
                var row = (JObject)counted.DeepClone();
                foreach (var field in new[] { "no", "storeName", "createUserName", "auditUserName", "createTime" }) row[field] = sheet[field]?.DeepClone();
                return row;
            }
        }

        // ---- goods receipts (stock-in orders) ----

        /// <summary>A stock-in order in the shape of GetStockPagerListResponseModel, its lines named and priced.</summary>
        private JObject StockInView(JObject order)
        {
            var view = (JObject)order.DeepClone();
            var lines = (view["StockInOrderDetails"] as JArray ?? new JArray()).OfType<JObject>().ToList();
            foreach (var line in lines)
            {
                var (p, s) = FindSku(Long(line, "ProductSkuId"), null);
                line["StockInOrderId"] = order["Id"];
                line["ProductId"] = p?["Id"];
                line["BarCode"] = s?["BarCode"];
                line["ProductName"] = p?["ProductName"];
                line["ProductSkuName"] = s?["ProductSkuName"];
                line["UnitName"] = p?["UnitName"];
                line["Amount"] = Money((Dec(line, "ProductNum") ?? 0) * (Dec(line, "Price") ?? 0));
            }
            view["StoreName"] = Str(ById(Table("stores"), Long(order, "StoreId")), "StoreName");
            view["SourceName"] = Long(order, "Source") == 1 ? "Group" : "Other";
            view["AuditStateName"] = new[] { "Unaudited", "Passed", "Failed" }[(int)(Long(order, "AuditState") ?? 0)];
            view["TotalCount"] = lines.Sum(l => Dec(l, "ProductNum") ?? 0);
            view["TotalAmount"] = lines.Sum(l => (decimal)l["Amount"]);
            return view;
        }

        /// <summary>GET StockInOrder/GetPagerList: by store, order no., audit state, source and creation time, newest first.</summary>
        private ApiReply StockInList(ApiRequest r)
        {
            long? storeId = r.QLong("StoreId");
            int? audit = EnumValue(r.Q("AuditState"), AuditStateNames), source = EnumValue(r.Q("StockInSource"), StockInSourceNames);
            string no = r.Q("StockInOrderNo");
            var rows = Table("stockInOrders").OfType<JObject>().Where(o =>
                    (storeId == null || Long(o, "StoreId") == storeId) && (audit == null || (Long(o, "AuditState") ?? 0) == audit)
                    && (source == null || (Long(o, "Source") ?? 0) == source)
                    && (no == null || Str(o, "StockInOrderNo").IndexOf(no, StringComparison.OrdinalIgnoreCase) >= 0)
                    && Within(Time(Str(o, "CreateTime")), r.Q("StartTime"), r.Q("EndTime")))
                .OrderByDescending(o => Long(o, "Id")).Select(StockInView);
            return ApiReply.Ok(PageOf(rows, r));
        }

        /// <summary>POST StockInOrder/Audit {Id, AuditState, AuditNote}: an unaudited order passes (its quantities go into stock) or fails.</summary>
        private ApiReply StockInAudit(ApiRequest r)
        {
            var order = ById(Table("stockInOrders"), Long(r.Body, "Id"));
            if (order == null) return ApiReply.Fail("Stock-in order " + Str(r.Body, "Id") + " does not exist.", "NotFound");
            if ((Long(order, "AuditState") ?? 0) != 0) return ApiReply.Fail("Stock-in order " + order["StockInOrderNo"] + " has already been audited.", "AlreadyAudited");
            int? state = EnumValue(Str(r.Body, "AuditState"), AuditStateNames);
            if (state != 1 && state != 2) return ApiReply.Fail("Pass or fail the stock-in order.", "BadState");
            if (state == 1)
                foreach (var line in (order["StockInOrderDetails"] as JArray ?? new JArray()).OfType<JObject>())
                {
                    var sku = FindSku(Long(line, "ProductSkuId"), null).Sku;
                    if (sku != null) sku["Stock"] = Quantity((Dec(sku, "Stock") ?? 0) + (Dec(line, "ProductNum") ?? 0));
                }
            var user = UserOf(r);
            order["AuditState"] = state;
            order["AuditNote"] = Str(r.Body, "AuditNote");
            order["AuditUid"] = user?["Id"];
            order["AuditUserName"] = user?["UserName"];
            order["AuditTime"] = DateTime.Now;
            return ApiReply.Ok(Str(order, "StockInOrderNo"), state == 1 ? "Received: the goods are added to stock." : "Refused.");
        }

        // ---- shelf locations ----

        /// <summary>A shelf location in the shape of ProductContainerModel.</summary>
        private static JObject ContainerView(JObject c) => new JObject
        {
            ["Id"] = c["Id"], ["StoreId"] = c["StoreId"], ["ContainerNo"] = c["ContainerNo"], ["ProductNum"] = SkuIdsOn(c).Count(),
            ["UpdateTime"] = c["UpdateTime"], ["UserName"] = c["UserName"],
        };

        /// <summary>GET ProductContainer/FindAnyAll: the store's shelf locations, by part of the name.</summary>
        private ApiReply ContainerList(ApiRequest r)
        {
            long storeId = r.QLong("StoreId") ?? 0;
            string no = r.Q("ProductContainerNo");
            return ApiReply.Ok(PageOf(Table("productContainers").OfType<JObject>()
                .Where(c => (storeId == 0 || Long(c, "StoreId") == storeId) && (no == null || Str(c, "ContainerNo").IndexOf(no, StringComparison.OrdinalIgnoreCase) >= 0))
                .Select(ContainerView), r));
        }

        /// <summary>POST ProductContainer/CreateOrUpdate {Id, StoreId, ContainerNo}: Id 0 adds a shelf location, another renames it; the name is required.</summary>
        private ApiReply ContainerSave(ApiRequest r)
        {
            string name = Str(r.Body, "ContainerNo")?.Trim();
            if (string.IsNullOrEmpty(name)) return ApiReply.Fail("Enter the name of the shelf location.", "NameRequired");
            var table = Stored("productContainers");
            long id = Long(r.Body, "Id") ?? 0;
            var container = ById(table, id);
            if (id != 0 && container == null) return ApiReply.Fail("This shelf location does not exist.", "NotFound");
            if (container == null)
            {
                var store = ById(Table("stores"), Long(r.Body, "StoreId")) ?? StoreOf(r);
                container = new JObject { ["Id"] = NextId(table, 6001), ["CompanyId"] = store?["CompanyId"], ["StoreId"] = store?["Id"], ["ProductSkuIds"] = new JArray() };
                table.Add(container);
            }
            container["ContainerNo"] = name;
            container["UpdateTime"] = DateTime.Now;
            container["UserName"] = UserOf(r)?["UserName"];
            return ApiReply.Ok(ContainerView(container));
        }

        /// <summary>POST ProductContainer/SetProductContainer {Ids: SKU ids, ProductContainerIds}: the goods are then on exactly those shelf locations.</summary>
        private ApiReply ContainerSetGoods(ApiRequest r)
        {
            var skuIds = Ids(Str(r.Body, "Ids")).Select(x => long.TryParse(x, out var n) ? n : 0).ToList();
            var containers = Ids(Str(r.Body, "ProductContainerIds")).Select(x => ById(Table("productContainers"), long.TryParse(x, out var n) ? n : (long?)null)).ToList();
            if (skuIds.Count == 0) return ApiReply.Fail("Choose the goods first.", "NoGoods");
            if (skuIds.Any(id => FindSku(id, null).Sku == null)) return ApiReply.Fail("Some of the chosen goods do not exist.", "GoodsNotFound");
            if (containers.Contains(null)) return ApiReply.Fail("Some of the chosen shelf locations do not exist.", "NotFound");
            foreach (var container in Table("productContainers").OfType<JObject>())
            {
                var kept = SkuIdsOn(container).Where(id => !skuIds.Contains(id));
                container["ProductSkuIds"] = new JArray(containers.Contains(container) ? kept.Concat(skuIds) : kept);
            }
            return ApiReply.Ok(true);
        }

        // ---- goods list, categories ----

        /// <summary>GET Product/GetPagerList: one row a SKU (GetPageListResponseModel) by category (with its sub-categories), brand, type, price range, on-shelf state and keyword.</summary>
        private ApiReply GoodsList(ApiRequest r)
        {
            var categories = Ids(r.Q("ProductCategoryId"));
            var brands = Ids(r.Q("BrandId"));
            int? type = EnumValue(r.Q("ProductType"), ProductTypeNames);
            decimal? from = Price(r.Q("StartSysPrice")), to = Price(r.Q("EndSysPrice"));
            string state = r.Q("ProductState"), keyword = r.Q("KeyWord")?.Trim();
            var rows = Skus().Where(x =>
                    (categories.Count == 0 || InCategories(Long(x.Product, "CategoryId"), categories))
                    && (brands.Count == 0 || brands.Contains(Str(x.Product, "BrandId")))
                    && (type == null || Long(x.Product, "ProductType") == type)
                    && (from == null || Dec(x.Sku, "SysPrice") >= from) && (to == null || Dec(x.Sku, "SysPrice") <= to)
                    && (state == null || (Long(x.Product, "Putaway") == 1).ToString().Equals(state, StringComparison.OrdinalIgnoreCase))
                    && (keyword == null || Str(x.Sku, "BarCode") == keyword || Str(x.Sku, "SkuCode") == keyword || Str(x.Product, "ProductCode") == keyword
                        || NameOf(x.Product, x.Sku).IndexOf(keyword, StringComparison.OrdinalIgnoreCase) >= 0))
                .Select(x => new JObject
                {
                    ["Id"] = x.Sku["Id"], ["ProductType"] = x.Product["ProductType"], ["productCode"] = x.Product["ProductCode"],
                    ["barCode"] = x.Sku["BarCode"], ["productName"] = NameOf(x.Product, x.Sku), ["imageUrl"] = x.Product["ImageUrl"],
                    ["sysPrice"] = x.Sku["SysPrice"], ["skuType"] = x.Product["SkuType"], ["unitName"] = x.Product["UnitName"],
                    ["productCategoryName"] = Str(ById(Table("categories"), Long(x.Product, "CategoryId")), "CategoryName"),
                    ["brandName"] = Str(ById(Table("brands"), Long(x.Product, "BrandId")), "BrandName"),
                    ["state"] = Long(x.Product, "Putaway") == 1, ["stockNum"] = x.Sku["Stock"],
                    ["containerNo"] = string.Join(",", Table("productContainers").OfType<JObject>()
                        .Where(c => SkuIdsOn(c).Contains((long)x.Sku["Id"])).Select(c => Str(c, "ContainerNo"))),
                });
            return ApiReply.Ok(PageOf(rows, r));

            decimal? Price(string text) => decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out var d) ? d : (decimal?)null;
        }

        /// <summary>The categories under a parent (GetProductCategoryTreeResponseModel), each with its sub-categories and, when asked, its number of products.</summary>
        private IEnumerable<JObject> CategoryNodes(long parentId, bool withProductCount) =>
            Table("categories").OfType<JObject>().Where(c => (Long(c, "ParentId") ?? 0) == parentId).OrderBy(c => Long(c, "Sort")).Select(c =>
            {
                var children = new JArray(CategoryNodes((long)Long(c, "Id"), withProductCount));
                return new JObject
                {
                    ["Id"] = c["Id"], ["ParentId"] = parentId, ["CategoryName"] = c["CategoryName"], ["Sort"] = c["Sort"],
                    ["HasChildren"] = children.Count > 0, ["Children"] = children,
                    ["ProductCount"] = withProductCount ? Table("products").OfType<JObject>().Count(p => InCategories(Long(p, "CategoryId"), new[] { Str(c, "Id") })) : 0,
                };
            });
    }
}
