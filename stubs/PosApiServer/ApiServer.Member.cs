// Stand-in for the retail back-office REST API, for tests and local runs: members — list and
// search, registration with an SMS validate code, profile lists, cards, recharge activities and recharge orders,
// and the till's home data (Users/AppMyHome).
// No SMS is sent: "validateCodes" keeps each code the stand-in would have texted ({Mobile, VerificationType, Code,
// CreateTime}); a test reads it from Snapshot(). "rechargeOrders" keeps recharge orders in the
// GetRechargeOrderListResponseModel shape (plus CardId, ActualPayMoney, PayTime); paying one through
// PaymentOperation/InitiatePayment (OrderType 2) credits RechargeMoney plus the activity's DiscountMoney to the card
// (CardType 0) or the member wallet (CardType 1). AppMyHome reads the open shift of the user from "shiftsFlowing"
// (ShiftsFlowingDto shape: State 1 = signed in, CreateUid = the cashier, StoreId, ShiftsName).
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace PosApiServer
{
    public partial class ApiServer
    {
        // Wire values of Common/ERechargeOrderState, ERechargeCardType.
        private const int RechargeWaiting = 0, RechargePaid = 1;
        private const int WalletCard = 1;
        private static readonly TimeSpan CodeLifetime = TimeSpan.FromMinutes(10);

        partial void RegisterMemberRoutes()
        {
            Map("POST", "Member/GetMemberList", GetMemberList);
            Map("POST", "Member/CheckMemberMobile", r => ApiReply.Ok(MemberByMobile(Long(r.Body, "CompanyId"), Str(r.Body, "Mobile")) != null));
            Map("POST", "Users/SendValidateCode", SendValidateCode);
            Map("POST", "Member/CreateMember", CreateMember);
            Map("POST", "Member/FindMemberById", r => ById(Table("members"), r.Body?.Type == JTokenType.Integer ? (long)r.Body : (long?)null) is JObject m
                ? ApiReply.Ok(MemberView(m)) : ApiReply.Fail("The member does not exist.", "MemberNotFound"));
            Map("POST", "Member/GetMemberPaySetting", r => ById(Table("members"), r.Body?.Type == JTokenType.Integer ? (long)r.Body : (long?)null) is JObject m
                ? ApiReply.Ok(new JObject { ["IsPaymentSettings"] = !string.IsNullOrEmpty(Str(m, "PayPassword")), ["IsDensityFree"] = Bool(m, "IsDensityFree") })
                : ApiReply.Fail("The member does not exist.", "MemberNotFound"));
            Map("POST", "RechargeOrder/GetRechargeOrderList", r => ApiReply.Ok(PageOf(Stored("rechargeOrders").OfType<JObject>()
                .Where(o => Long(o, "MemberId") == Long(r.Body, "MemberId") && Matches(o, "RechargeStoreId", Long(r.Body, "RechargeStoreId"))
                    && Matches(o, "RechargeSource", Long(r.Body, "RechargeSource")))
                .OrderByDescending(o => Long(o, "Id")), Long(r.Body, "Page"), Long(r.Body, "PageSize"))));
            Map("POST", "Member/GetMemberCouponList", r => ApiReply.Ok(PageOf(Stored("memberCoupons").OfType<JObject>()
                .Where(c => Long(c, "MemberId") == Long(r.Body, "MemberId") && Matches(c, "CouponId", Long(r.Body, "CouponId"))), Long(r.Body, "Page"), Long(r.Body, "PageSize"))));
            Map("POST", "MemberShipCard/GetMemberShipCardList", r => ApiReply.Ok(PageOf(CardsOf(r.Body).Select(CardListView), Long(r.Body, "Page"), Long(r.Body, "PageSize"))));
            Map("POST", "MemberShipCard/GetMemberCardList", r => ApiReply.Ok(new JArray(CardsOf(r.Body).Select(CardView))));
            Map("POST", "MemberShipCard/FindMemberShipCardByCardNo", r => CardByNo(Str(r.Body, "CardNo")) is JObject card
                ? ApiReply.Ok(CardView(card)) : ApiReply.Fail("No card has this number.", "CardNotFound"));
            Map("POST", "Member/BindingMemberShipCard", BindCard);
            Map("POST", "RechargeActivity/GetRechargeActivityList", r => ApiReply.Ok(new JArray(Table("rechargeActivities").OfType<JObject>()
                .Where(a => Long(a, "ActivityState") == 1 && Long(a, "CompanyId") == (r.Body?.Type == JTokenType.Integer ? (long)r.Body : 0)).Select(a => a.DeepClone()))));
            Map("POST", "RechargeOrder/CreateRechargeOrder", CreateRechargeOrder);
            Map("GET", "Users/AppMyHome", AppMyHome);
        }

        /// <summary>True when no value is asked for (null or 0) or the field has it.</summary>
        private static bool Matches(JObject o, string field, long? value) => (value ?? 0) == 0 || Long(o, field) == value;

        private JObject MemberByMobile(long? companyId, string mobile) => Table("members").OfType<JObject>()
            .FirstOrDefault(m => Str(m, "MobilePhone") == mobile && Matches(m, "CompanyId", companyId));

        private static bool Has(JObject o, string field, string part) =>
            string.IsNullOrEmpty(part) || (Str(o, field) ?? "").IndexOf(part, StringComparison.OrdinalIgnoreCase) >= 0;

        /// <summary>POST Member/GetMemberList: GetMemberListRequestModel → a page of GetMemberListResponseModel.</summary>
        private ApiReply GetMemberList(ApiRequest r)
        {
            var b = r.Body as JObject;
            string keyword = Str(b, "KeyWord");
            DateTime? from = Field(b, "createStartTime")?.Type == JTokenType.Date ? (DateTime)b["createStartTime"] : (DateTime?)null;
            DateTime? to = Field(b, "createEndTime")?.Type == JTokenType.Date ? (DateTime)b["createEndTime"] : (DateTime?)null;
            var members = Table("members").OfType<JObject>().Where(m =>
                Matches(m, "CompanyId", Long(b, "CompanyId")) && Matches(m, "StoreId", Long(b, "storeId")) && Matches(m, "MemberLevelId", Long(b, "memberLevelId"))
                && Has(m, "MobilePhone", Str(b, "mobilePhone")) && Has(m, "RealName", Str(b, "realName")) && Has(m, "MemberNo", Str(b, "memberNo"))
                && (string.IsNullOrEmpty(keyword) || Has(m, "MobilePhone", keyword) || Has(m, "RealName", keyword) || Has(m, "MemberNo", keyword))
                && (from == null || (DateTime?)m["CreateTime"] >= from) && (to == null || (DateTime?)m["CreateTime"] <= to));
            return ApiReply.Ok(PageOf(members.Select(m => new JObject
            {
                ["Id"] = m["Id"], ["Uid"] = m["Id"], ["CompanyId"] = m["CompanyId"], ["CreateTime"] = m["CreateTime"], ["RegisterTime"] = m["CreateTime"],
                ["MemberNo"] = m["MemberNo"], ["RealName"] = m["RealName"], ["MobilePhone"] = m["MobilePhone"], ["AvatarUrl"] = m["AvatarUrl"],
                ["LastConsumptionTime"] = m["LastConsumptionTime"], ["UsableBalance"] = m["UsableBalance"], ["UsableIntegral"] = m["UsableIntegral"],
                ["ShipCardCount"] = Table("memberShipCards").OfType<JObject>().Count(c => Long(c, "MemberId") == Long(m, "Id") && Long(c, "BindingState") == 1),
                ["MemberLevelId"] = m["MemberLevelId"], ["MemberLevelName"] = Level(Long(m, "MemberLevelId"))?["LevelName"],
            }), Long(b, "Page"), Long(b, "PageSize")));
        }

        /// <summary>POST Users/SendValidateCode: {VerificationType, Mobile} → the code is "texted": kept in validateCodes.</summary>
        private ApiReply SendValidateCode(ApiRequest r)
        {
            string mobile = Str(r.Body, "Mobile");
            if (mobile == null || mobile.Length != 11 || !mobile.All(char.IsDigit)) return ApiReply.Fail("Enter an 11-digit mobile number.", "BadMobile");
            string code = new Random().Next(100000, 1000000).ToString();
            Stored("validateCodes").Add(new JObject { ["Mobile"] = mobile, ["VerificationType"] = Long(r.Body, "VerificationType"), ["Code"] = code, ["CreateTime"] = DateTime.Now });
            return ApiReply.Ok("The code was sent to " + mobile + ".");
        }

        /// <summary>POST Member/CreateMember: MemberCreateRequestModel → the new member's Id; the validate code last sent to the mobile must match.</summary>
        private ApiReply CreateMember(ApiRequest r)
        {
            var store = ById(Table("stores"), Long(r.Body, "StoreId")) ?? StoreOf(r);
            string mobile = Str(r.Body, "MobilePhone"), name = Str(r.Body, "RealName")?.Trim(), vipNo = Str(r.Body, "VipNo")?.Trim();
            var members = Table("members");
            if (string.IsNullOrEmpty(name)) return ApiReply.Fail("Enter the member's name.", "NameRequired");
            if (MemberByMobile(Long(store, "CompanyId"), mobile) != null) return ApiReply.Fail("A member already has this mobile number.", "MobileUsed");
            var sent = Stored("validateCodes").OfType<JObject>().LastOrDefault(c => Str(c, "Mobile") == mobile);
            if (sent == null || Str(sent, "Code") != Str(r.Body, "VerificationCode") || (DateTime)sent["CreateTime"] + CodeLifetime < DateTime.Now)
                return ApiReply.Fail("The validate code is wrong or has expired.", "WrongCode");
            if (!string.IsNullOrEmpty(vipNo) && members.OfType<JObject>().Any(m => Str(m, "MemberNo") == vipNo))
                return ApiReply.Fail("Member number " + vipNo + " is taken.", "MemberNoUsed");

            sent.Remove();
            long id = NextId(members, 3001);
            var member = new JObject
            {
                ["Id"] = id, ["CompanyId"] = store?["CompanyId"], ["MemberNo"] = string.IsNullOrEmpty(vipNo) ? id.ToString() : vipNo, ["RealName"] = name,
                ["NickName"] = name, ["MobilePhone"] = mobile, ["Sex"] = Long(r.Body, "Sex") ?? 0, ["MemberLevelId"] = 0, ["StoreId"] = store?["Id"],
                ["UsableBalance"] = 0m, ["UsableIntegral"] = 0, ["RechargeTotal"] = 0m, ["IntegralTotal"] = 0, ["ConsumeTotal"] = 0m,
                ["SourceCode"] = Long(r.Body, "SourceCode"), ["State"] = 1, ["PayPassword"] = "", ["IsDensityFree"] = true, ["Remark"] = "",
                ["CreateTime"] = DateTime.Now, ["CreateUid"] = UserOf(r)?["Id"],
            };
            foreach (var field in new[] { "ProvinceId", "ProvinceName", "CityId", "CityName", "AreaId", "AreaName", "Email", "Wechat" })
                member[field] = Field(r.Body, field)?.DeepClone();
            members.Add(member);
            return ApiReply.Ok(id.ToString(), "Member " + name + " registered.");
        }

        // ---- cards ----

        private JObject CardByNo(string cardNo) => Table("memberShipCards").OfType<JObject>().FirstOrDefault(c => Str(c, "CardNo") == cardNo);

        /// <summary>The member's bound cards of the asked type that may be used at the asked store.</summary>
        private IEnumerable<JObject> CardsOf(JToken body) => Table("memberShipCards").OfType<JObject>().Where(c =>
            Long(c, "BindingState") == 1 && Long(c, "MemberId") == Long(body, "MemberId") && Matches(c, "CardType", Long(body, "CardType"))
            && ((Long(body, "StoreId") ?? 0) == 0 || Ids(Str(c, "StoreIds")).Contains(Str(body, "StoreId"))));

        /// <summary>A card in the MemberShipCardModel shape.</summary>
        private JObject CardView(JObject card) => new JObject
        {
            ["Id"] = card["Id"], ["CompanyId"] = card["CompanyId"], ["CardNo"] = card["CardNo"], ["CardName"] = card["CardName"],
            ["CardBalance"] = card["CardBalance"], ["BindingState"] = card["BindingState"], ["RechargeCardType"] = card["RechargeCardType"],
            ["StoreIds"] = new JArray(Ids(Str(card, "StoreIds"))), ["MobilePhone"] = ById(Table("members"), Long(card, "MemberId"))?["MobilePhone"],
        };

        /// <summary>A card in the GetMemberShipCardListResponseModel shape.</summary>
        private JObject CardListView(JObject card)
        {
            var view = (JObject)card.DeepClone();
            view["CardTypeTitle"] = new[] { "", "Stored value", "Count", "Discount", "Gift" }[(int)Math.Max(0, Math.Min(4, Long(card, "CardType") ?? 0))];
            view["StoreNames"] = string.Join(",", Ids(Str(card, "StoreIds")).Select(id => Str(ById(Table("stores"), long.Parse(id)), "StoreName")));
            view["BindingStateTitle"] = Long(card, "BindingState") == 1 ? "Bound" : "Not bound";
            view["StateTitle"] = Long(card, "State") == 1 ? "Normal" : "Stopped";
            return view;
        }

        /// <summary>POST Member/BindingMemberShipCard: {CompanyId, MemberId, CardNo}; only a card bound to nobody can be bound.</summary>
        private ApiReply BindCard(ApiRequest r)
        {
            var member = ById(Table("members"), Long(r.Body, "MemberId"));
            var card = CardByNo(Str(r.Body, "CardNo"));
            if (member == null) return ApiReply.Fail("The member does not exist.", "MemberNotFound");
            if (card == null) return ApiReply.Fail("No card has this number.", "CardNotFound");
            if (Long(card, "BindingState") == 1) return ApiReply.Fail("This card is already bound to a member.", "CardUsed");
            if (Long(card, "State") != 1) return ApiReply.Fail("This card cannot be used.", "CardStopped");
            card["MemberId"] = member["Id"];
            card["BindingState"] = 1;
            return ApiReply.Ok("Card " + Str(card, "CardNo") + " bound to " + Str(member, "RealName") + ".");
        }

        // ---- recharge ----

        /// <summary>POST RechargeOrder/CreateRechargeOrder: CreateRechargeOrderRequestModel → RechargeOrderModel, waiting for payment.</summary>
        private ApiReply CreateRechargeOrder(ApiRequest r)
        {
            var b = r.Body as JObject;
            var member = ById(Table("members"), Long(b, "MemberId"));
            decimal money = Money(Dec(b, "RechargeMoney") ?? 0);
            bool wallet = Long(b, "CardType") == WalletCard;
            var card = wallet ? null : ById(Table("memberShipCards"), Long(b, "CardId")) ?? CardByNo(Str(b, "CardNo"));
            var activity = Table("rechargeActivities").OfType<JObject>().FirstOrDefault(a => Str(a, "ActivityNo") == Str(b, "RechargeActivityNo") && Long(a, "ActivityState") == 1);
            if (member == null) return ApiReply.Fail("The member does not exist.", "MemberNotFound");
            if (money <= 0) return ApiReply.Fail("The recharge amount must be above zero.", "BadAmount");
            if (!wallet && (card == null || Long(card, "MemberId") != Long(member, "Id") || Long(card, "State") != 1))
                return ApiReply.Fail("The card is not a usable card of this member.", "CardRefused");
            if (!string.IsNullOrEmpty(Str(b, "RechargeActivityNo")) && (activity == null || money < Dec(activity, "RechargeMoney")))
                return ApiReply.Fail("The recharge activity does not apply to this amount.", "ActivityRefused");

            var orders = Stored("rechargeOrders");
            long id = NextId(orders, 30001);
            decimal bonus = Dec(activity, "DiscountMoney") ?? 0;
            var order = new JObject
            {
                ["Id"] = id, ["CompanyId"] = member["CompanyId"], ["CreateTime"] = DateTime.Now, ["CreateUid"] = UserOf(r)?["Id"], ["RechargeNo"] = "RC" + id,
                ["MemberId"] = member["Id"], ["MemberName"] = member["RealName"], ["MemberMobile"] = member["MobilePhone"],
                ["CardType"] = wallet ? WalletCard : 0, ["CardId"] = card?["Id"] ?? member["Id"], ["CardNo"] = card?["CardNo"], ["CardName"] = card?["CardName"] ?? "Member wallet",
                ["RechargeSource"] = Long(b, "RechargeSource"), ["RechargeStoreId"] = Long(b, "RechargeStoreId"), ["RechargeStoreName"] = Str(b, "RechargeStoreName"),
                ["RechargeActivityNo"] = activity?["ActivityNo"], ["RechargeActivityName"] = activity?["ActivityName"],
                ["RechargeMoney"] = money, ["DiscountMoney"] = bonus, ["ActualMoney"] = money + bonus, ["AmountMoney"] = money + bonus, ["ActualPayMoney"] = 0m,
                ["OrderState"] = RechargeWaiting, ["OrderStateDescription"] = "WaitPay", ["PayWay"] = 0, ["PayWayName"] = null,
                ["Operator"] = Str(b, "Operator"), ["Remark"] = Str(b, "Remark"),
            };
            orders.Add(order);
            return ApiReply.Ok(order.DeepClone());
        }

        /// <summary>The recharge order is paid: the card or the member wallet gets the amount plus the activity bonus.</summary>
        private void CreditRecharge(JObject order, JObject payment)
        {
            order["OrderState"] = RechargePaid;
            order["OrderStateDescription"] = "Success";
            order["PayWay"] = payment["BaseId"];
            order["PayWayName"] = payment["PayWayName"];
            order["ActualPayMoney"] = payment["PaymentAmount"];
            order["PayTime"] = DateTime.Now;
            decimal credit = Dec(order, "ActualMoney") ?? 0;
            var member = ById(Table("members"), Long(order, "MemberId"));
            member["RechargeTotal"] = (Dec(member, "RechargeTotal") ?? 0) + Dec(order, "RechargeMoney");
            var target = Long(order, "CardType") == WalletCard ? member : ById(Table("memberShipCards"), Long(order, "CardId"));
            string balance = target == member ? "UsableBalance" : "CardBalance";
            target[balance] = (Dec(target, balance) ?? 0) + credit;
        }

        /// <summary>GET Users/AppMyHome: the user's open shift and today's takings of the store (AppMyHomeModel).</summary>
        private ApiReply AppMyHome(ApiRequest r)
        {
            var user = UserOf(r);
            if (user == null) return ApiReply.Fail("Log in first.", "NotLoggedIn", 401);
            var store = StoreOf(r);
            var shift = Shifts().OfType<JObject>().LastOrDefault(s =>
                Long(s, "State") == 1 && Long(s, "CreateUid") == Long(user, "Id") && Long(s, "StoreId") == Long(store, "Id"));
            decimal today = Stored("orders").OfType<JObject>()
                .Where(o => Long(o, "StoreId") == Long(store, "Id") && Long(o, "State") == OrderComplete && ((DateTime)o["CreateTime"]).Date == DateTime.Today)
                .Sum(o => Dec(o, "PaymentAmount") ?? 0);
            return ApiReply.Ok(new JObject
            {
                ["Amount"] = today, ["IsShiftsFlowing"] = shift != null, ["ShiftsFlowingId"] = shift?["Id"] ?? 0, ["ShiftsManageName"] = shift?["ShiftsName"],
            });
        }
    }
}
