/*
 * Drives the member jobs against the test server: listing and filtering members, registering one
 * with a texted code, the member profile's lists, binding a card and recharging. Each test logs in
 * through the shared fixture and calls the static Api services. It checks results through the
 * services and through Stored, which reads the server's snapshot tables directly. Recharge builds
 * a recharge order and pays it in cash, and the profile test reuses PayJobTests' Checkout,
 * CreateOrder and Pay to make a sale first. Dispose reloads the seed after each test, so one
 * test's changes don't reach the next.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using PosApiServer;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Common.Request;
using Raldalin.RetailPos.Interface;
using Xunit;

namespace Raldalin.RetailPos.Tests
{
    /// <summary>Members through MemberService, RechargeService, UserService and PayService.</summary>
    [Collection("pos")]
    public class MemberJobTests : IDisposable
    {
        /// <summary>
        /// Seed member ids for Eve and Frank, and the pay way id that Recharge and the sale in the
        /// profile test pay with as cash.
        /// </summary>
        private const long Eve = 3001, Frank = 3002, Cash = 100006;
        private readonly PosServerFixture pos;

        public MemberJobTests(PosServerFixture pos) => this.pos = pos;

        /// <summary>
        /// xUnit disposes each test's instance after the test, so reloading the default seed here
        /// undoes the members, cards, orders and codes the test wrote.
        /// </summary>
        public void Dispose() => pos.Server.LoadSeed(ApiServer.DefaultSeedPath);

        /// <summary>
        /// Reads one row straight from the server's snapshot by Id, bypassing the client services;
        /// Single throws if the table holds no row or more than one with that Id.
        /// </summary>
        private JObject Stored(string table, long id) =>
            pos.Server.Snapshot()[table].OfType<JObject>().Single(o => (long)o["Id"] == id);

        /// <summary>
        /// Runs a member search for company 1, page 1, plus whatever the filter sets, asserts that
        /// it succeeded and returns the rows of that one page.
        /// </summary>
        private static GetMemberListResponseModel[] Members(Action<GetMemberListRequestModel> filter)
        {
            var request = new GetMemberListRequestModel { CompanyId = 1, Page = 1 };
            filter(request);
            var result = Api.MemberService.GetMemberList(request);
            Assert.True(result.Successed, result.Message);
            return result.Data.Data.ToArray();
        }

        [Fact]
        public void MembersAreListedAndFiltered()
        {
            pos.LogIn();
            // Each filter is applied alone and must narrow the seed to exactly one member: keyword
            // on the name, mobile, level, and creation end date.
            Assert.Equal("Eve Member", Members(r => r.KeyWord = "eve").Single().RealName);
            Assert.Equal(Frank, Members(r => r.mobilePhone = "13800000002").Single().Uid);
            Assert.Equal("Gold", Members(r => r.memberLevelId = 2).Single().MemberLevelName);
            Assert.Equal(Eve, Members(r => r.createEndTime = new DateTime(2024, 4, 1)).Single().Id);
            // With a page size of 1 the matching members make two pages, and page 2 holds Frank,
            // the second in the list's order.
            var page = Api.MemberService.GetMemberList(new GetMemberListRequestModel { CompanyId = 1, Page = 2, PageSize = 1 }).Data;
            Assert.Equal(2, page.PageCount);
            Assert.Equal(Frank, page.Data.Single().Id);
        }

        [Fact]
        public void RegisteringAMemberNeedsTheTextedCodeAndAnUnusedMobile()
        {
            var user = pos.LogIn();
            const string mobile = "13912345678";
            // CheckMemberMobile answers true when the mobile already belongs to a member: a seed
            // member's number is taken, and the new one is free.
            Assert.True(Api.MemberService.CheckMemberMobile(new CheckMemberMobileRequestModel { CompanyId = 1, Mobile = "13800000001" }).Data);
            Assert.False(Api.MemberService.CheckMemberMobile(new CheckMemberMobileRequestModel { CompanyId = 1, Mobile = mobile }).Data);
            Assert.True(Api.MemberService.SendValidateCode(new MobileVerificationRequestModel { VerificationType = EMobileVerificationType.AddMember, Mobile = mobile }).Successed);
            // The code is not returned to the caller, so the test reads the newest code stored for
            // this mobile from the server's validateCodes table.
            string code = (string)pos.Server.Snapshot()["validateCodes"].Last(c => (string)c["Mobile"] == mobile)["Code"];

            var request = new MemberCreateRequestModel { StoreId = user.Store.Id, RealName = "Gina New", MobilePhone = mobile, Sex = ECSexType.Female, SourceCode = EMemberSourceChannel.PCPos };
            // Picks a code that is sure to differ from the real one, so this first create fails on
            // the code alone.
            request.VerificationCode = code == "111111" ? "222222" : "111111";
            Assert.False(Api.MemberService.CreateMember(request).Successed);

            request.VerificationCode = code;
            var created = Api.MemberService.CreateMember(request);
            Assert.True(created.Successed, created.Message);
            // Data of the create result is the new member's id as text.
            Assert.Equal("Gina New", Api.MemberService.FindMemberById(long.Parse(created.Data)).Data.RealName);
            Assert.True(Api.MemberService.CheckMemberMobile(new CheckMemberMobileRequestModel { CompanyId = 1, Mobile = mobile }).Data);

            // A second registration with a fresh, correct code is still refused, because the
            // mobile now belongs to the member just created.
            Api.MemberService.SendValidateCode(new MobileVerificationRequestModel { VerificationType = EMobileVerificationType.AddMember, Mobile = mobile });
            request.VerificationCode = (string)pos.Server.Snapshot()["validateCodes"].Last(c => (string)c["Mobile"] == mobile)["Code"];
            Assert.False(Api.MemberService.CreateMember(request).Successed);
        }

        /// <summary>MemberCardRechargeView → PayRechargeView: a recharge order for the card, paid (in cash) as a recharge.</summary>
        private static OperateResult<PaymentInfoModel> Recharge(LoginResponseModel user, long memberId, MemberShipCardModel card, decimal money, string activityNo)
        {
            // With no card, the member's own account is recharged: CardType is Member and CardId
            // falls back to the member id. With a card, the entity card's id and number are sent.
            var order = Api.MemberService.CreateRechargeOrder(new CreateRechargeOrderRequestModel
            {
                RechargeStoreId = user.Store.Id, RechargeStoreName = user.Store.StoreName, Operator = user.UserName, CompanyId = user.CompanyId, MemberId = memberId,
                CardType = card == null ? ERechargeCardType.Member : ERechargeCardType.Entity, CardId = card?.Id ?? memberId, CardNo = card?.CardNo,
                RechargeMoney = money, RechargeActivityNo = activityNo,
            });
            // A refused order comes back as a failed payment result, so callers check a single
            // Successed.
            if (!order.Successed) return OperateResult<PaymentInfoModel>.Fail(order.Message);
            // The recharge order is paid in full by one cash payment of the same amount, typed as
            // a recharge.
            return Api.PayService.Pay(new OrderPaymentModel { OrderId = order.Data.Id, OrderType = EPaymentOrderType.Recharge, PaymentAmount = money, PayWayGroupBaseId = Cash });
        }

        [Fact]
        public void MemberProfileListsRechargesPurchasesCouponsAndCards()
        {
            var user = pos.LogIn();
            // A cash sale of one cola to Eve gives her exactly one purchase to list.
            PayJobTests.Checkout(pos, Eve, (50011, 1));
            var sale = PayJobTests.CreateOrder();
            Assert.True(PayJobTests.Pay(sale, sale.OrderAmount, Cash).Successed);
            Assert.True(Recharge(user, Eve, null, 20m, null).Successed);
            // PayRechargeView makes a new order on every tap: one left unpaid is listed too.
            Assert.True(Api.MemberService.CreateRechargeOrder(new CreateRechargeOrderRequestModel { RechargeStoreId = user.Store.Id, CompanyId = 1, MemberId = Eve, CardType = ERechargeCardType.Member, RechargeMoney = 5m }).Successed);

            var member = Api.MemberService.FindMemberById(Eve);
            // FindMemberById also sets the service's CurrentMemberInfo to the very instance it
            // returns.
            Assert.Same(member.Data, Api.MemberService.CurrentMemberInfo);
            var recharges = Api.MemberService.GetRechargeOrderList(new GetRechargeOrderListRequestModel { CompanyId = 1, RechargeStoreId = user.Store.Id, MemberId = Eve, Page = 1, PageSize = 9 }).Data;
            // Newest first: the unpaid 5.00 order made last comes before the paid 20.00.
            Assert.Equal(new[] { 5m, 20m }, recharges.Data.Select(r => r.RechargeMoney));
            var purchases = Api.OrderService.GetSaleOrderList(new GetSaleOrderRequestModel { Page = 1, PageSize = 9, StoreId = user.Store.Id, SaleType = EOrderSaleType.Retail, BuyerUid = Eve }).Data;
            // Only the sale paid above is Eve's retail purchase; Frank bought nothing and gets an
            // empty list.
            Assert.Equal(sale.Id, purchases.Data.Single().Id);
            var coupons = Api.MemberService.GetMemberCouponList(new GetMemberCouponListRequestModel { CompanyId = 1, MemberId = Eve, Page = 1, PageSize = 9 }).Data;
            // Eve's seed coupon and her bound card 60001 are listed.
            Assert.Equal("CP8001", coupons.Data.Single().CouponNo);
            var cards = Api.MemberService.GetMemberShipCardList(new GetMemberShipCardListRequestModel { CompanyId = 1, MemberId = Eve, StoreId = user.Store.Id, Page = 1, PageSize = 9 }).Data;
            Assert.Equal("60001", cards.Data.Single().CardNo);
            Assert.Empty(Api.OrderService.GetSaleOrderList(new GetSaleOrderRequestModel { StoreId = user.Store.Id, BuyerUid = Frank }).Data.Data);
        }

        [Fact]
        public void AFreeCardIsBoundAndABoundCardIsRefused()
        {
            pos.LogIn();
            // Card 60003 starts unbound in the seed.
            var card = Api.MemberService.FindMemberShipCardByCardNo("60003");
            Assert.Equal(EMemberShipCardBindingState.NoBinding, card.Data.BindingState);

            var bound = Api.MemberService.BindingMemberShipCard(new BindingMemberShipCardRequestModel { CompanyId = 1, MemberId = Frank, CardNo = "60003" });
            Assert.True(bound.Successed, bound.Message);
            // The binding is checked both in the stored card row and through a fresh lookup by
            // card number.
            Assert.Equal(Frank, (long)Stored("memberShipCards", card.Data.Id)["MemberId"]);
            Assert.Equal(EMemberShipCardBindingState.Binding, Api.MemberService.FindMemberShipCardByCardNo("60003").Data.BindingState);

            // Once the card is bound, binding it to another member is refused.
            Assert.False(Api.MemberService.BindingMemberShipCard(new BindingMemberShipCardRequestModel { CompanyId = 1, MemberId = Eve, CardNo = "60003" }).Successed);
        }

        [Fact]
        public void RechargingACardWithAnActivityCreditsTheBonusToo()
        {
            var user = pos.LogIn();
            // The recharge is made with no shift running: GetShiftsFlowing must succeed and report
            // none.
            var home = Api.UserService.GetShiftsFlowing();
            Assert.True(home.Successed, home.Message);
            Assert.False(home.Data.IsShiftsFlowing);

            var card = Api.MemberService.GetMemberCardList(new GetMemberCardListRequestModel { CompanyId = 1, MemberId = Eve, StoreId = user.Store.Id, CardType = EMemberShipCardType.Recharge }).Data.Single();
            var activity = Api.RechargeService.GetRechargeActivitylist(user.CompanyId).Data.Single(a => a.ActivityNo == "RA001");
            // Paying one less than the activity's RechargeMoney under that activity is refused.
            Assert.False(Recharge(user, Eve, card, activity.RechargeMoney - 1, activity.ActivityNo).Successed);

            var paid = Recharge(user, Eve, card, activity.RechargeMoney, activity.ActivityNo);
            Assert.True(paid.Successed, paid.Message);
            Assert.Equal(ERechargeOrderState.Success, paid.Data.RechargeOrder.OrderState);
            // The card gains the paid amount plus the activity's DiscountMoney, on top of its
            // balance before the recharge.
            Assert.Equal(card.CardBalance + activity.RechargeMoney + activity.DiscountMoney, Stored("memberShipCards", card.Id).Value<decimal>("CardBalance"));
            Assert.Equal(200.00m, Stored("members", Eve).Value<decimal>("UsableBalance"));
        }
    }
}
