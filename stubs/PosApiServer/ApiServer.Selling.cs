// Stand-in for the retail back-office REST API, for tests and local runs: selling — SKU look-up with
// member-level prices, the sale catalogue, order pricing (IsCalculation), shopping guides, member
// look-up, gift and re-buy offers computed from the seed promotions.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace PosApiServer
{
    public partial class ApiServer
    {
        // Wire values of the program's enums (Common/EProductType, EPutaway, EOrderProductType, EPromotionType).
        private const int WeighedProduct = 1;
        private const int LineNormal = 1, LineRepurchase = 2, LineGive = 3, LineManualGive = 4;
        private const int PromotionChange = 8, PromotionGive = 9;

        private static readonly Dictionary<string, int> ProductTypeNames =
            Names("Standard", 0, "Weighting", 1, "Weight", 1, "WeightProduct", 1, "NoBarcode", 2, "Group", 3);
        private static readonly Dictionary<string, int> PutawayNames = Names("Putaway", 1, "SoldOut", 0);
        private static readonly Dictionary<string, int> LineTypeNames = Names(
            "Normal", 1, "销售", 1, "SaleGood", 1, "CommonOrder", 1, "Repurchase", 2, "换购商品", 2,
            "Give", 3, "赠品", 3, "Gift", 3, "ManualGive", 4, "促销换购", 4);

        private sealed class Line
        {
            public long SkuId;
            public decimal Num;
            public decimal Amount;
            public int Type;
        }

        /// <summary>A promotion whose rule the lines meet, with what it offers (SKU → price, quantity limit).</summary>
        private sealed class Offer
        {
            public JObject Promotion;
            public JObject Dto;
            public Dictionary<long, (decimal Price, decimal Limit)> Items = new Dictionary<long, (decimal, decimal)>();
        }

        private void RegisterSellingRoutes()
        {
            Map("GET", "Product/GetSkuProduct", GetSkuProduct);
            Map("GET", "Product/GetSalePagerList", GetSalePagerList);
            Map("POST", "SaleOrder", SaleOrder);
            Map("GET", "Users/FindAnyShoppingUser", FindShoppingGuides);
            Map("POST", "Member/FindMemberByKeyWord", FindMemberByKeyWord);
            Map("POST", "SaleOrder/GetGiveOrChange", GetGiveOrChange);
        }

        // ---- products and prices ----

        private IEnumerable<(JObject Product, JObject Sku)> Skus() =>
            from p in Table("products").OfType<JObject>()
            from s in (p["Skus"] as JArray ?? new JArray()).OfType<JObject>()
            select (p, s);

        private (JObject Product, JObject Sku) FindSku(long? skuId, string barCode) =>
            Skus().FirstOrDefault(x => skuId != null && skuId != 0 ? Long(x.Sku, "Id") == skuId : barCode != null && Str(x.Sku, "BarCode") == barCode);

        private JObject Level(long? id) => ById(Table("memberLevels"), id);

        /// <summary>Price at a member level: the SKU's own price for the level, else SysPrice × the level's DiscountRate.</summary>
        private static decimal LevelPrice(JObject sku, JObject level)
        {
            decimal sys = Dec(sku, "SysPrice") ?? 0;
            if (level == null) return sys;
            decimal? own = Dec(sku["MemberPrices"], Str(level, "Id"));
            return own ?? Money(sys * (Dec(level, "DiscountRate") ?? 1));
        }

        private static string NameOf(JObject p, JObject s) =>
            (Str(p, "ProductName") + " " + Str(s, "ProductSkuName")).Trim();

        private long? FirstCategoryId(long? id)
        {
            var category = ById(Table("categories"), id);
            while (category != null && (Long(category, "ParentId") ?? 0) != 0)
                category = ById(Table("categories"), Long(category, "ParentId"));
            return Long(category, "Id");
        }

        /// <summary>One SKU in the shape of ProductSkuListModel.</summary>
        private JObject SkuView(JObject p, JObject s, JObject level, bool withFirstCategory)
        {
            decimal sys = Dec(s, "SysPrice") ?? 0, memberPrice = LevelPrice(s, level);
            var view = new JObject
            {
                ["Id"] = s["Id"], ["ProductSkuId"] = s["Id"], ["ProductId"] = p["Id"],
                ["ProductCode"] = p["ProductCode"], ["ProductName"] = p["ProductName"], ["ProductSkuName"] = s["ProductSkuName"],
                ["SkuCode"] = s["SkuCode"], ["BarCode"] = s["BarCode"],
                ["ProductType"] = p["ProductType"], ["SkuType"] = p["SkuType"], ["UnitName"] = p["UnitName"], ["ImageUrl"] = p["ImageUrl"],
                ["SysPrice"] = sys, ["RetailPrice"] = memberPrice, ["MemberPrice"] = memberPrice,
                ["MemberLevelId"] = level?["Id"], ["Stock"] = s["Stock"],
                ["CategoryId"] = p["CategoryId"], ["CategoryName"] = Str(ById(Table("categories"), Long(p, "CategoryId")), "CategoryName"),
                ["BrandId"] = p["BrandId"], ["BrandName"] = Str(ById(Table("brands"), Long(p, "BrandId")), "BrandName"),
                ["SupplierId"] = p["SupplierId"], ["Putaway"] = p["Putaway"],
            };
            if (withFirstCategory) view["FirstCategoryId"] = FirstCategoryId(Long(p, "CategoryId"));
            return view;
        }

        /// <summary>GET Product/GetSkuProduct: SKUs by keyword (bar code, SKU/product code or part of the name), SKU, product, type, supplier, shelf state.</summary>
        private ApiReply GetSkuProduct(ApiRequest r)
        {
            long? storeId = r.QLong("StoreId"), levelId = r.QLong("MemberLevelId") > 0 ? r.QLong("MemberLevelId") : null;
            if (storeId != null && ById(Table("stores"), storeId) == null) return ApiReply.Fail("Store " + storeId + " does not exist.", "StoreNotFound");
            var level = Level(levelId);
            if (levelId != null && level == null) return ApiReply.Fail("Member level " + levelId + " does not exist.", "LevelNotFound");

            string keyword = r.Q("Keyword")?.Trim();
            long? skuId = r.QLong("ProductSkuId"), productId = r.QLong("ProductId"), supplierId = r.QLong("SupplierId");
            int? productType = EnumValue(r.Q("ProductType"), ProductTypeNames), putaway = EnumValue(r.Q("Putaway"), PutawayNames);

            var list = new JArray();
            foreach (var (p, s) in Skus())
            {
                if (skuId != null && Long(s, "Id") != skuId) continue;
                if (productId != null && Long(p, "Id") != productId) continue;
                if (supplierId != null && Long(p, "SupplierId") != supplierId) continue;
                if (productType != null && Long(p, "ProductType") != productType) continue;
                if (putaway != null && (Long(p, "Putaway") ?? 1) != putaway) continue;
                if (keyword != null
                    && Str(s, "BarCode") != keyword && Str(s, "SkuCode") != keyword && Str(p, "ProductCode") != keyword
                    && NameOf(p, s).IndexOf(keyword, StringComparison.OrdinalIgnoreCase) < 0) continue;
                list.Add(SkuView(p, s, level, r.QBool("WithFirstCategoryId")));
            }
            return ApiReply.Ok(list);
        }

        private bool InCategory(long? id, long ancestor)
        {
            for (var category = ById(Table("categories"), id); category != null; category = ById(Table("categories"), Long(category, "ParentId")))
                if (Long(category, "Id") == ancestor) return true;
            return false;
        }

        /// <summary>A product in the shape of ProductModel: its SKUs, each with its spec value ids in spec order, and its specs.</summary>
        private JObject ProductView(JObject p)
        {
            var skus = (p["Skus"] as JArray ?? new JArray()).OfType<JObject>().ToList();
            var specs = Table("productSpecifications").OfType<JObject>().Where(x => Long(x, "ProductId") == Long(p, "Id")).ToList();
            var values = specs.Select(x => (x["Values"] as JArray ?? new JArray()).OfType<JObject>().ToList()).ToList();
            return new JObject
            {
                ["Id"] = p["Id"], ["ProductType"] = p["ProductType"], ["SkuType"] = p["SkuType"], ["ProductCode"] = p["ProductCode"],
                ["ProductName"] = p["ProductName"], ["UnitName"] = p["UnitName"], ["ImageUrl"] = p["ImageUrl"],
                ["BarCode"] = skus.FirstOrDefault()?["BarCode"], ["SysPrice"] = skus.Select(s => Dec(s, "SysPrice") ?? 0).DefaultIfEmpty(0).Min(),
                ["ProductCategoryName"] = Str(ById(Table("categories"), Long(p, "CategoryId")), "CategoryName"),
                ["BrandName"] = Str(ById(Table("brands"), Long(p, "BrandId")), "BrandName"),
                ["ProductSkus"] = new JArray(skus.Select(s => new JObject
                {
                    ["Id"] = s["Id"], ["BarCode"] = s["BarCode"], ["SysPrice"] = s["SysPrice"], ["StockNum"] = s["Stock"],
                    ["ImageUrl"] = p["ImageUrl"], ["UnitName"] = p["UnitName"],
                    ["SkuPropertyValId"] = string.Join(",", values.Select(v => Str(v.FirstOrDefault(x => (x["SkuIds"] as JArray ?? new JArray()).Any(id => (long)id == Long(s, "Id"))), "Id"))),
                })),
                ["ProductProductSpecifications"] = new JArray(specs.Select((x, i) => new JObject
                {
                    ["Id"] = x["Id"], ["AnotherName"] = x["Name"],
                    ["SpecificationVals"] = new JArray(values[i].Select(v => new JObject { ["Id"] = v["Id"], ["Name"] = v["Name"] })),
                })),
            };
        }

        /// <summary>GET Product/GetSalePagerList: one page (Page, PageSize) of the products on sale in a category and its sub-categories, of a type, by keyword.</summary>
        private ApiReply GetSalePagerList(ApiRequest r)
        {
            long? storeId = r.QLong("StoreId");
            if (storeId != null && ById(Table("stores"), storeId) == null) return ApiReply.Fail("Store " + storeId + " does not exist.", "StoreNotFound");
            long categoryId = r.QLong("ProductCategoryId") ?? 0;
            int? productType = EnumValue(r.Q("ProductType"), ProductTypeNames);
            string keyword = r.Q("KeyWord")?.Trim();
            int page = (int)Math.Max(1, r.QLong("Page") ?? 1), size = (int)Math.Max(1, r.QLong("PageSize") ?? 10);
            var products = Table("products").OfType<JObject>().Where(p => (Long(p, "Putaway") ?? 1) == 1
                && (categoryId == 0 || InCategory(Long(p, "CategoryId"), categoryId))
                && (productType == null || Long(p, "ProductType") == productType)
                && (keyword == null || Str(p, "ProductCode") == keyword || Str(p, "ProductName").IndexOf(keyword, StringComparison.OrdinalIgnoreCase) >= 0)).ToList();
            return ApiReply.Ok(new JObject
            {
                ["Page"] = page, ["PageSize"] = size, ["TotalCount"] = products.Count, ["PageCount"] = (products.Count + size - 1) / size,
                ["Data"] = new JArray(products.Skip((page - 1) * size).Take(size).Select(ProductView)),
            });
        }

        // ---- promotions ----

        private static int ActivityState(JObject promotion, DateTime now)
        {
            var begin = Field(promotion, "BeginTime"); var end = Field(promotion, "EndTime");
            if (begin?.Type == JTokenType.Date && now < (DateTime)begin) return 0;
            if (end?.Type == JTokenType.Date && now > (DateTime)end) return 2;
            return 1;
        }

        private static List<string> Ids(string commaList) =>
            (commaList ?? "").Split(',').Select(x => x.Trim()).Where(x => x.Length > 0).ToList();

        /// <summary>The give (or re-buy) promotions the sale lines qualify for, with the offered goods and their limits.</summary>
        private List<Offer> Offers(bool isGive, long? levelId, List<Line> lines, JObject store)
        {
            var offers = new List<Offer>();
            var now = DateTime.Now;
            foreach (var promotion in Table("promotions").OfType<JObject>())
            {
                if (Long(promotion, "PromotionType") != (isGive ? PromotionGive : PromotionChange)) continue;
                if (Long(promotion, "PromotionState") != 1 || ActivityState(promotion, now) != 1) continue;
                if (Long(promotion, "StoreRange") == 2 && !Ids(Str(promotion, "StoreIds")).Contains(Str(store, "Id"))) continue;
                long customers = Long(promotion, "CustomerRange") ?? 1;
                if (customers == 2 && levelId == null) continue;
                if (customers == 3 && (levelId == null || !Ids(Str(promotion, "MemberLevelId")).Contains(levelId.ToString()))) continue;

                var activity = (promotion["ActivitySkuIds"] as JArray ?? new JArray()).Select(x => (long)x).ToList();
                var qualifying = lines.Where(l => l.Type == LineNormal && (activity.Count == 0 || activity.Contains(l.SkuId))).ToList();
                decimal count = qualifying.Sum(l => l.Num), amount = qualifying.Sum(l => l.Amount);

                var rule = (promotion["Rules"] as JArray ?? new JArray()).OfType<JObject>()
                    .Where(x => (Dec(x, "UseConditions") ?? 0) > 0 && (Long(x, "RuleType") == 1 ? count : amount) >= Dec(x, "UseConditions"))
                    .OrderByDescending(x => Dec(x, "UseConditions")).FirstOrDefault();
                if (rule == null) continue;
                decimal metric = Long(rule, "RuleType") == 1 ? count : amount, condition = (decimal)Dec(rule, "UseConditions");
                decimal times = Bool(promotion, "GiveRepeat") ? Math.Floor(metric / condition) : 1;

                var offer = new Offer { Promotion = promotion };
                foreach (var item in (promotion["Offers"] as JArray ?? new JArray()).OfType<JObject>())
                    offer.Items[(long)Long(item, "ProductSkuId")] = (Dec(item, "ChangePrice") ?? 0, (Dec(item, "LimitNum") ?? 1) * times);
                offer.Dto = PromotionDto(promotion, activity, offer, isGive, rule, times);
                offers.Add(offer);
            }
            return offers;
        }

        /// <summary>A promotion in the shape of CreatePromotionDto.</summary>
        private JObject PromotionDto(JObject promotion, List<long> activity, Offer offer, bool isGive, JObject rule, decimal times)
        {
            long id = (long)Long(promotion, "Id");
            long companyId = Long(promotion, "CompanyId") ?? 0;
            JObject Goods(long skuId, int productType)
            {
                var (p, s) = FindSku(skuId, null);
                return new JObject
                {
                    ["id"] = skuId, ["promotionId"] = id, ["companyId"] = companyId, ["state"] = 1, ["productType"] = productType,
                    ["productId"] = p?["Id"], ["productSkuId"] = skuId, ["productCode"] = p?["ProductCode"], ["productSkuCode"] = s?["BarCode"],
                    ["productName"] = p?["ProductName"], ["productSkuName"] = s?["ProductSkuName"], ["productUnit"] = p?["UnitName"],
                    ["imageUrl"] = p?["ImageUrl"], ["productPrice"] = s?["SysPrice"],
                };
            }
            string Condition(JObject x) => Long(x, "RuleType") == 1
                ? "buy " + Dec(x, "UseConditions")?.ToString("0.##") + " or more"
                : "spend " + Dec(x, "UseConditions")?.ToString("0.00") + " or more";

            var dto = new JObject();
            foreach (var name in new[] { "Id", "CompanyId", "PromotionNo", "PromotionName", "PromotionType", "PromotionTitle", "StoreRange", "StoreIds",
                                         "CustomerRange", "MemberLevelId", "ChangeType", "BeginTime", "EndTime", "PromotionState", "GiveRepeat", "Remark" })
                dto[name] = promotion[name]?.DeepClone();
            dto["ActivityState"] = 1;
            dto["ActivityStateName"] = "Running";
            dto["PromotionStateName"] = "Enabled";
            dto["ProductNum"] = offer.Items.Count;
            dto["MatchedRuleId"] = rule["Id"];
            dto["Times"] = (long)times;
            dto["promotionRuleDtos"] = new JArray((promotion["Rules"] as JArray ?? new JArray()).OfType<JObject>().Select(x => new JObject
            {
                ["id"] = x["Id"], ["promotionId"] = id, ["companyId"] = companyId,
                ["ruleType"] = x["RuleType"], ["useConditions"] = x["UseConditions"], ["discountMoney"] = x["DiscountMoney"],
            }));
            dto["promotionChangeProductDtos"] = new JArray(activity.Select(skuId => Goods(skuId, 1)));
            dto["promotionChangeBuyProductDtos"] = new JArray(offer.Items.Select(item =>
            {
                var goods = Goods(item.Key, 2);
                goods["changePrice"] = item.Value.Price;
                goods["limitNum"] = (long)Math.Floor(item.Value.Limit);
                goods["productNum"] = 0;
                return goods;
            }));
            dto["ruleStr"] = new JArray((promotion["Rules"] as JArray ?? new JArray()).OfType<JObject>().Select(x =>
                Condition(x) + (isGive ? ": free " : ": re-buy ") + string.Join(", ", offer.Items.Select(i =>
                    NameOf(FindSku(i.Key, null).Product, FindSku(i.Key, null).Sku) + (isGive ? "" : " at " + i.Value.Price.ToString("0.00"))))));
            return dto;
        }

        /// <summary>POST SaleOrder/GetGiveOrChange: GiveOrChangeRequestModel → List of CreatePromotionDto the lines qualify for.</summary>
        private ApiReply GetGiveOrChange(ApiRequest r)
        {
            var lines = (Field(r.Body, "Details") as JArray ?? new JArray()).OfType<JObject>().Select(d =>
            {
                decimal num = Dec(d, "TotalNum") ?? 0, amount = Dec(d, "BetweenTheDiffAmount") ?? 0;
                return new Line
                {
                    SkuId = Long(d, "ProductSkuId") ?? 0, Num = num,
                    Amount = amount != 0 ? amount : Money((Dec(d, "BetweenThePrice") ?? 0) * num),
                    Type = EnumValue(Str(d, "ProductType"), LineTypeNames) ?? LineNormal,
                };
            }).Where(l => FindSku(l.SkuId, null).Sku != null).ToList();
            if (lines.Count == 0) return ApiReply.Fail("Add goods first: there are no order lines to match offers against.", "NoLines");
            var offers = Offers(Bool(r.Body, "IsGive"), Long(r.Body, "MemberLevelId"), lines, StoreOf(r));
            return ApiReply.Ok(new JArray(offers.Select(o => o.Dto)));
        }

        // ---- orders ----

        /// <summary>POST SaleOrder: with IsCalculation true, prices CreateRetailOrderModel and replies SaleOrderInfoModel; nothing is stored.
        /// With IsCalculation false, CreateOrder (ApiServer.Pay.cs) prices and stores it.</summary>
        private ApiReply SaleOrder(ApiRequest r)
        {
            if (!(r.Body is JObject body)) return ApiReply.Fail("The order is missing from the request body.", "BadRequest", 400);
            if (!Bool(body, "IsCalculation")) return CreateOrder(r, body);
            string error = PriceOrder(r, body, out var order, out var dropped);
            if (error != null) return ApiReply.Fail(error, "CalculationFailed");
            return ApiReply.Ok(order, dropped.Count == 0 ? null : "Lines dropped: " + string.Join("; ", dropped));
        }

        /// <summary>Prices the order's lines; returns an error message, or null with the order in SaleOrderInfoModel shape.</summary>
        private string PriceOrder(ApiRequest r, JObject body, out JObject order, out List<string> dropped)
        {
            order = null;
            dropped = new List<string>();
            var store = StoreOf(r);
            var cashier = UserOf(r);

            JObject member = null, level = null, guide = null;
            long memberId = Long(Field(body, "Member"), "MemberId") ?? 0;
            if (memberId != 0)
            {
                member = ById(Table("members"), memberId);
                if (member == null) return "Member " + memberId + " does not exist.";
                if (Long(member, "State") != 1) return "Member " + Str(member, "RealName") + " is frozen.";
                level = Level(Long(member, "MemberLevelId"));
            }
            long guiderUid = Long(body, "GuiderUid") ?? 0;
            if (guiderUid != 0 && (guide = ById(Table("shoppingGuides"), guiderUid)) == null)
                return "Shopping guide " + guiderUid + " does not exist.";

            // Read and check the lines.
            var items = new List<(int Sort, int Type, JObject P, JObject S, decimal Num, decimal? ChangePrice, long? PromotionId)>();
            int index = 0;
            foreach (var item in (Field(body, "Products") as JArray ?? new JArray()).OfType<JObject>())
            {
                index++;
                var (p, s) = FindSku(Long(item, "ProductSkuId"), Str(item, "BarCode"));
                if (s == null || Long(p, "Putaway") == 0)
                {
                    dropped.Add((Str(item, "BarCode") ?? "SKU " + Str(item, "ProductSkuId")) + " is not on sale");
                    continue;
                }
                decimal num = Dec(item, "Num") ?? 0;
                decimal? changePrice = Dec(item, "ChangePrice");
                if (num <= 0) return "The quantity of " + NameOf(p, s) + " must be above zero.";
                if (Long(p, "ProductType") != WeighedProduct && num != decimal.Truncate(num)) return NameOf(p, s) + " is sold in whole units.";
                if (changePrice < 0) return "The price of " + NameOf(p, s) + " cannot be below zero.";
                int sort = (int)(Long(item, "Sort") ?? 0);
                items.Add((sort != 0 ? sort : index, EnumValue(Str(item, "ProductType"), LineTypeNames) ?? LineNormal, p, s, num, changePrice,
                           Long(item, "PromotionId")));
            }

            // Sale lines first: member-level price, or the line's changed price.
            var details = new List<JObject>();
            var saleLines = new List<Line>();
            foreach (var it in items.Where(i => i.Type != LineRepurchase && i.Type != LineGive))
            {
                decimal sys = Dec(it.S, "SysPrice") ?? 0, levelPrice = LevelPrice(it.S, level);
                decimal price = it.Type == LineManualGive ? 0 : it.ChangePrice ?? levelPrice;
                var detail = Detail(it.Sort, it.Type, it.P, it.S, it.Num, sys, levelPrice, price, null);
                detail["ManuallyChangePrice"] = it.Type == LineManualGive || it.ChangePrice != null ? Money((levelPrice - price) * it.Num) : 0m;
                detail["ChangePrice"] = it.ChangePrice;
                details.Add(detail);
                if (it.Type != LineManualGive)
                    saleLines.Add(new Line { SkuId = (long)Long(it.S, "Id"), Num = it.Num, Amount = (decimal)detail["TotalAmount"], Type = LineNormal });
            }

            // Gift and re-buy lines: only while the sale lines still earn the offer, within its limit.
            var used = new Dictionary<(long, long), decimal>();
            foreach (var it in items.Where(i => i.Type == LineRepurchase || i.Type == LineGive))
            {
                long skuId = (long)Long(it.S, "Id");
                var offer = Offers(it.Type == LineGive, Long(level, "Id"), saleLines, store)
                    .FirstOrDefault(o => o.Items.ContainsKey(skuId) && (it.PromotionId == null || it.PromotionId == 0 || Long(o.Promotion, "Id") == it.PromotionId));
                if (offer == null)
                {
                    dropped.Add(NameOf(it.P, it.S) + ": the offer no longer applies");
                    continue;
                }
                long promotionId = (long)Long(offer.Promotion, "Id");
                var (price, limit) = offer.Items[skuId];
                used[(promotionId, skuId)] = (used.TryGetValue((promotionId, skuId), out var n) ? n : 0) + it.Num;
                if (used[(promotionId, skuId)] > limit)
                    return "At most " + limit.ToString("0.##") + " of " + NameOf(it.P, it.S) + " on offer \"" + Str(offer.Promotion, "PromotionName") + "\".";
                decimal sys = Dec(it.S, "SysPrice") ?? 0;
                details.Add(Detail(it.Sort, it.Type, it.P, it.S, it.Num, sys, LevelPrice(it.S, level), price, offer.Promotion));
            }
            details = details.OrderBy(d => (int)d["Sort"]).ToList();

            // Stock: every line takes goods off the shelf.
            if (!Bool(store, "IsSaleNegativeStock"))
                foreach (var g in details.GroupBy(d => (long)d["ProductSkuId"]))
                {
                    var s = FindSku(g.Key, null).Sku;
                    decimal stock = Dec(s, "Stock") ?? 0;
                    if (g.Sum(d => (decimal)d["TotalNum"]) > stock)
                        return "Not enough stock of " + (string)g.First()["ProductName"] + ": " + stock.ToString("0.###") + " left.";
                }

            // Whole-order change: ChangedAmount is the amount the order is changed to; the difference is shared over the lines.
            decimal subtotal = details.Sum(d => (decimal)d["TotalAmount"]);
            decimal? changedAmount = Dec(body, "ChangedAmount");
            decimal orderChange = 0;
            if (changedAmount != null)
            {
                if (changedAmount < 0) return "The changed order amount cannot be below zero.";
                if (changedAmount > subtotal) return "The changed order amount " + changedAmount.Value.ToString("0.00") + " is above the order total " + subtotal.ToString("0.00") + ".";
                orderChange = subtotal - changedAmount.Value;
            }
            var priced = details.Where(d => (decimal)d["TotalAmount"] > 0).ToList();
            decimal left = orderChange;
            foreach (var d in details)
            {
                decimal total = (decimal)d["TotalAmount"], share = 0;
                if (total > 0 && orderChange > 0)
                    share = d == priced.Last() ? left : Math.Min(left, Money(orderChange * total / subtotal));
                left -= share;
                d["OrderChangeAmount"] = share;
                d["BetweenTheDiffAmount"] = total - share;
                d["BetweenThePrice"] = share == 0 ? (decimal)d["RetailPrice"] : Money((total - share) / (decimal)d["TotalNum"]);
            }

            decimal amount = subtotal - orderChange, wipe = 0;
            // Member points as cash, by the integral setting served (Integral/GetAllIntegralSetting): DeductionRatioIntegral points
            // pay DeductionRatioAmount, up to what is owed and the setting's cap (DeductionType 2: DeductionMoney, 3: DeductionIntegral points).
            bool isPromotion = details.Any(d => d["PromotionId"].Type != JTokenType.Null);
            var rule = db["integralSetting"];
            decimal points = 0, pointsAmount = 0, ratio = Dec(rule, "DeductionRatioIntegral") ?? 0, perPoint = ratio > 0 ? (Dec(rule, "DeductionRatioAmount") ?? 0) / ratio : 0;
            if (member != null && Bool(Field(body, "Member"), "IsUseIntegral") && Long(rule, "DeductionRule") == 2 && perPoint > 0 && (Bool(rule, "IsOverlapMarketing") || !isPromotion))
            {
                points = Dec(member, "UsableIntegral") ?? 0;
                if (Long(rule, "DeductionType") == 3) points = Math.Min(points, Dec(rule, "DeductionIntegral") ?? 0);
                pointsAmount = Math.Min(amount, Math.Floor(points * perPoint * 100) / 100);
                if (Long(rule, "DeductionType") == 2) pointsAmount = Math.Min(pointsAmount, Dec(rule, "DeductionMoney") ?? 0);
                points = Math.Ceiling(pointsAmount / perPoint);
                amount -= pointsAmount;
            }
            if (Bool(body, "IsWipeZero"))
            {
                wipe = amount - Math.Floor(amount);
                amount -= wipe;
            }
            decimal productTotal = details.Sum(d => Money((decimal)d["SysPrice"] * (decimal)d["TotalNum"]));
            decimal lineChange = details.Sum(d => (decimal)d["ManuallyChangePrice"]);

            order = new JObject
            {
                ["Id"] = 0, ["OrderNo"] = null, ["CompanyId"] = store?["CompanyId"], ["StoreId"] = store?["Id"], ["StoreName"] = store?["StoreName"],
                ["State"] = 1, ["StateName"] = "NoPay", ["BillType"] = Field(body, "BillType")?.DeepClone() ?? 1, ["SaleType"] = 1,
                ["IsCalculation"] = true, ["IsWipeZero"] = Bool(body, "IsWipeZero"),
                ["MemberId"] = member?["Id"], ["BuyerUid"] = member?["Id"], ["BuyerName"] = member?["RealName"], ["BuyerMobilePhone"] = member?["MobilePhone"],
                ["MemberLevelId"] = level?["Id"], ["MemberLevelTitle"] = level?["LevelName"],
                ["GuiderUid"] = guide?["Id"], ["GuiderName"] = guide?["UserName"],
                ["CashierUid"] = cashier?["Id"], ["CashierName"] = cashier?["UserName"],
                ["Details"] = new JArray(details),
                ["ProductTotalNum"] = details.Sum(d => (decimal)d["TotalNum"]),
                ["ProductTotalAmount"] = productTotal,
                ["TotalAmount"] = subtotal,
                ["ChangedAmount"] = changedAmount,
                ["OrderChangeAmount"] = orderChange,
                ["WipeZeroAmount"] = wipe,
                ["AutomaticPreferentialAmount"] = productTotal - subtotal - lineChange,
                ["ManualPreferentialAmount"] = lineChange + orderChange,
                ["IntegralDeductionAmount"] = pointsAmount,
                ["TotalDeductionAmount"] = productTotal - amount,
                ["OrderAmount"] = amount,
                ["PaymentAmount"] = 0m, ["SurplusAmount"] = amount, ["FindOutAmount"] = 0m,
                ["DeductionIntegral"] = points, ["IsUseIntegral"] = Bool(Field(body, "Member"), "IsUseIntegral"),
                ["IsPromotion"] = isPromotion,
                ["PaymentDetails"] = new JArray(),
                ["CreateTime"] = DateTime.Now,
            };
            return null;
        }

        /// <summary>One order line in the shape of SaleOrderDetailsModel.</summary>
        private static JObject Detail(int sort, int type, JObject p, JObject s, decimal num, decimal sys, decimal levelPrice, decimal price, JObject promotion)
        {
            decimal total = Money(price * num);
            return new JObject
            {
                ["Id"] = 0, ["Sort"] = sort, ["ProductType"] = type,
                ["ProductId"] = p["Id"], ["ProductSkuId"] = s["Id"], ["ProductCode"] = p["ProductCode"], ["BarCode"] = s["BarCode"],
                ["ProductName"] = p["ProductName"], ["ProductSkuName"] = s["ProductSkuName"], ["UnitName"] = p["UnitName"],
                ["ImageHttpUrl"] = p["ImageUrl"], ["GoodsType"] = p["ProductType"], ["SkuType"] = p["SkuType"],
                ["TotalNum"] = num, ["RefundNum"] = 0m,
                ["SysPrice"] = sys, ["MemberPrice"] = levelPrice, ["RetailPrice"] = price, ["ChangePrice"] = null,
                ["DiscountChangePrice"] = promotion != null ? Money((sys - price) * num) : Money((sys - levelPrice) * num),
                ["ManuallyChangePrice"] = 0m,
                ["PromotionId"] = promotion?["Id"], ["PromotionName"] = promotion?["PromotionName"],
                ["TotalAmount"] = total, ["BetweenThePrice"] = price, ["BetweenTheDiffAmount"] = total, ["OrderChangeAmount"] = 0m,
            };
        }

        // ---- guides and members ----

        /// <summary>GET Users/FindAnyShoppingUser: the working shopping guides of the caller's store.</summary>
        private ApiReply FindShoppingGuides(ApiRequest r)
        {
            var store = StoreOf(r);
            return ApiReply.Ok(new JArray(Table("shoppingGuides").OfType<JObject>()
                .Where(g => Long(g, "State") == 1 && (store == null || Long(g, "StoreId") == Long(store, "Id")))
                .Select(g => g.DeepClone())));
        }

        /// <summary>A member in the shape of FindMemberByIdResponseModel (no pay password).</summary>
        private JObject MemberView(JObject m)
        {
            var view = (JObject)m.DeepClone();
            view.Remove("PayPassword");
            var level = Level(Long(m, "MemberLevelId"));
            view["MemberLevelTitle"] = level?["LevelName"];
            view["MemberLevel"] = level?.DeepClone();
            view["StoreName"] = ById(Table("stores"), Long(m, "StoreId"))?["StoreName"];
            view["StateTitle"] = Long(m, "State") == 1 ? "Normal" : "Frozen";
            view["SexTitle"] = new[] { "Unknown", "Male", "Female" }[(int)Math.Max(0, Math.Min(2, Long(m, "Sex") ?? 0))];
            view["CardCount"] = Table("memberShipCards").OfType<JObject>().Count(c => Long(c, "MemberId") == Long(m, "Id") && Long(c, "BindingState") == 1);
            view["CouponCount"] = Table("memberCoupons").OfType<JObject>().Count(c => Long(c, "MemberId") == Long(m, "Id"));
            view["IsSetPayPassword"] = !string.IsNullOrEmpty(Str(m, "PayPassword"));
            return view;
        }

        /// <summary>POST Member/FindMemberByKeyWord: {CompanyId, KeyWord} → the member with that mobile phone, member no. or bound card no.</summary>
        private ApiReply FindMemberByKeyWord(ApiRequest r)
        {
            string keyword = Str(r.Body, "KeyWord")?.Trim();
            if (string.IsNullOrEmpty(keyword)) return ApiReply.Fail("Enter a mobile phone or card number.", "KeyWordRequired");
            long companyId = Long(r.Body, "CompanyId") ?? 0;
            var members = Table("members").OfType<JObject>().Where(m => companyId == 0 || Long(m, "CompanyId") == companyId).ToList();

            var member = members.FirstOrDefault(m => Str(m, "MobilePhone") == keyword || Str(m, "MemberNo") == keyword);
            if (member == null)
            {
                var card = Table("memberShipCards").OfType<JObject>().FirstOrDefault(c => Str(c, "CardNo") == keyword && Long(c, "BindingState") == 1);
                member = members.FirstOrDefault(m => card != null && Long(m, "Id") == Long(card, "MemberId"));
            }
            return member == null
                ? ApiReply.Fail("No member has this mobile phone or card number.", "MemberNotFound")
                : ApiReply.Ok(MemberView(member));
        }
    }
}
