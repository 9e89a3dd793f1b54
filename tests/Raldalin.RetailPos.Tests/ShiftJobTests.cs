/*
 * Drives the cashier's shift and report services as the sign-in, hand-over, schedule, account and
 * report pages call them, against a test server reset to its seed around each test. Sales come
 * from PayJobTests' checkout, order and pay helpers. TwoPaidSales gives a fixed pair, 66.00 in
 * cash and a shirt paid 10 in cash with the rest from a member balance, so every report can be
 * checked against the same sums. The shift, day and by-id reports are checked per pay way through
 * AssertTakings. Tests that change the schedule or a parameter also restore it in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PosApiServer;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Common.Request;
using Raldalin.RetailPos.Common.Response;
using Raldalin.RetailPos.Interface;
using Xunit;

namespace Raldalin.RetailPos.Tests
{
    /// <summary>
    /// Sign-in with a float, hand-over, shift schedule, day report, shift report, staff accounts,
    /// negative-stock parameter.
    /// </summary>
    [Collection("pos")]
    public class ShiftJobTests : IDisposable
    {
        /// <summary>
        /// SKU ids for the goods sold, member ids, and the pay way ids the reports group by.
        /// </summary>
        private const long Cola = 50011, Shirt = 50021, Gum = 50041, Eve = 3001, Frank = 3002, Cash = 100006, MemberBalance = 100001;
        private readonly PosServerFixture pos;

        /// <summary>Each test starts from the seed (no shifts, no orders today) and leaves the seed behind.</summary>
        public ShiftJobTests(PosServerFixture pos)
        {
            this.pos = pos;
            // xUnit builds a new instance for each test, so this reset and log-in run before every
            // test, and Dispose resets again after it.
            pos.Server.LoadSeed(ApiServer.DefaultSeedPath);
            pos.LogIn();
        }

        public void Dispose() => pos.Server.LoadSeed(ApiServer.DefaultSeedPath);

        /// <summary>A cash sale as the pay page makes it: the cart settled, the order created at the first payment and paid.</summary>
        private SaleOrderInfoModel CashSale(decimal given, params (long Sku, decimal Num)[] lines)
        {
            // The cart is settled first; CreateOrder then makes the order from it, and a single
            // cash payment of the given amount must complete it.
            PayJobTests.Checkout(pos, null, lines);
            var paid = PayJobTests.Pay(PayJobTests.CreateOrder(), given, Cash);
            Assert.True(paid.Successed, paid.Message);
            return paid.Data.SaleOrder;
        }

        /// <summary>Two paid sales: 66.00 in cash (100 given), and Frank's shirt, 10 in cash and the rest from his balance.</summary>
        private (SaleOrderInfoModel Cash, SaleOrderInfoModel Mixed) TwoPaidSales()
        {
            // Two colas and a shirt total 66.00; the 100 given is more than the order, so the cash
            // taken counts as 66 in the reports below, which expect 76 = 66 + 10.
            var cash = CashSale(100m, (Cola, 2m), (Shirt, 1m));
            PayJobTests.Checkout(pos, Frank, (Shirt, 1m));
            var order = PayJobTests.CreateOrder();
            Assert.True(PayJobTests.Pay(order, 10m, Cash).Successed);
            // The second payment covers whatever is left after the 10 in cash, and the member
            // balance needs the password set through the extra configure step.
            var mixed = PayJobTests.Pay(order, order.OrderAmount - 10m, MemberBalance, p => p.PassWord = "8888");
            Assert.True(mixed.Successed, mixed.Message);
            Assert.Equal((66m, EOrderState.Complete, EOrderState.Complete), (cash.OrderAmount, cash.State, mixed.Data.SaleOrder.State));
            return (cash, mixed.Data.SaleOrder);
        }

        private static void AssertTakings(IEnumerable<PayWayReceiptStatisticsDto> groups, decimal cash, int cashCount, decimal balance)
        {
            // Keyed by pay way id, so a pay way missing from the groups fails at the lookup; the
            // count check then rules out any third pay way.
            var byWay = groups.ToDictionary(g => g.PayWayId);
            Assert.Equal((cash, cashCount), (byWay[Cash].TotalAmount, byWay[Cash].TotalCount));
            Assert.Equal((balance, 1), (byWay[MemberBalance].TotalAmount, byWay[MemberBalance].TotalCount));
            Assert.Equal(2, byWay.Count);
        }

        /// <summary>Hands over the logged-in cashier's open shift, if one is open.</summary>
        private static void HandOverOpenShift()
        {
            var open = Api.AnalyzeService.GetShiftsFlowingPreview();
            // A failed preview means no shift is open, so there is nothing to hand over.
            if (open.Successed)
                Assert.True(Api.ShiftService.PassShiftsFlowing(new ShiftsFlowingPassRequestModel { id = open.Data.Id, endAmount = 0 }).Successed);
        }

        /// <summary>Signs in as the sign-in page does: all-day is shift 0, else the shift picked (the first).</summary>
        private static OperateResult<PageInfoResponseModel> SignIn(string amount)
        {
            var schedule = Api.ShiftService.GetShiftsManage();
            Assert.True(schedule.Successed, schedule.Message);
            // Schedule type 0 is all-day and signs in to shift 0; any other type uses the first
            // shift of the schedule.
            long id = schedule.Data.shiftsManageType == 0 ? 0 : schedule.Data.shiftsManage[0].Id;
            return Api.ShiftService.CreateShift(new ShiftsFlowingCreateRequestModel { amount = amount, shiftsId = id });
        }

        [Fact]
        public void SigningInOpensAShiftWithTheFloatAndASecondIsRefused()
        {
            var opened = SignIn("100.50");
            Assert.True(opened.Successed, opened.Message);

            var shift = Api.AnalyzeService.GetShiftsFlowingPreview();
            Assert.True(shift.Successed, shift.Message);
            Assert.Equal(EShiftsFlowingState.SignIn, shift.Data.State);
            Assert.Equal(100.50m, shift.Data.StartAmount);
            Assert.Equal(Api.LoginService.CurrentLoginUserInfo.Id, shift.Data.CreateUid);

            // A second sign-in while a shift is open must fail, and the open shift must keep its
            // id; the hand-over then leaves no open shift behind.
            var second = SignIn("20");
            Assert.False(second.Successed);
            Assert.False(string.IsNullOrEmpty(second.Message));
            Assert.Equal(shift.Data.Id, Api.AnalyzeService.GetShiftsFlowingPreview().Data.Id);
            HandOverOpenShift();
        }

        [Fact]
        public void HandingOverClosesTheShiftWithTheCountedCashOnce()
        {
            Assert.True(SignIn("50").Successed);
            var shift = Api.AnalyzeService.GetShiftsFlowingPreview().Data;

            var pass = new ShiftsFlowingPassRequestModel { id = shift.Id, endAmount = 180.5, remark = "counted" };
            var passed = Api.ShiftService.PassShiftsFlowing(pass);
            Assert.True(passed.Successed, passed.Message);

            // Once handed over, the shift no longer shows as open, but it can still be read by id
            // with the counted end amount and a pass time.
            Assert.False(Api.AnalyzeService.GetShiftsFlowingPreview().Successed);
            var closed = Api.AnalyzeService.GetShiftsFlowingById(shift.Id);
            Assert.True(closed.Successed, closed.Message);
            Assert.Equal(EShiftsFlowingState.HandPass, closed.Data.State);
            Assert.Equal(50m, closed.Data.StartAmount);
            Assert.Equal(180.5m, closed.Data.EndAmount);
            Assert.NotNull(closed.Data.PassTime);
            // Passing the same shift again is refused, so a shift closes only once.
            Assert.False(Api.ShiftService.PassShiftsFlowing(pass).Successed);
        }

        [Fact]
        public void SavingTheScheduleKeepsTheNewTimesAndRefusesAnHourPast23()
        {
            var loaded = Api.ShiftService.GetShiftsManage();
            Assert.True(loaded.Successed, loaded.Message);
            // The loaded schedule is also kept on the service before UpdateShift is called, as the
            // schedule page holds it.
            Api.ShiftService.ResponseShiftsManageModel = loaded.Data;
            var shifts = loaded.Data.shiftsManage;
            Assert.Equal(4, shifts.Count);
            int type = loaded.Data.shiftsManageType, startHour = shifts[0].startHour, endMinute = shifts[3].endMinute;
            try
            {
                // The loaded list is edited in place and sent with type 0, so the reload must show
                // the new start hour, end minute and type.
                shifts[0].startHour = 7;
                shifts[3].endMinute = 30;
                var saved = Api.ShiftService.UpdateShift(new ShiftsManageUpdateRequestModel { shiftsManageType = 0, shiftsManage = shifts });
                Assert.True(saved.Successed, saved.Message);
                var reloaded = Api.ShiftService.GetShiftsManage().Data;
                Assert.Equal(0, reloaded.shiftsManageType);
                Assert.Equal(7, reloaded.shiftsManage[0].startHour);
                Assert.Equal(30, reloaded.shiftsManage[3].endMinute);

                // Hour 24 must be refused, and the refused save must not change anything: the type
                // stays 0 even though the request asked for 1.
                shifts[1].endHour = 24;
                Assert.False(Api.ShiftService.UpdateShift(new ShiftsManageUpdateRequestModel { shiftsManageType = 1, shiftsManage = shifts }).Successed);
                Assert.Equal(0, Api.ShiftService.GetShiftsManage().Data.shiftsManageType);
            }
            finally
            {
                // The restore starts from a fresh read, so it undoes only the hour and minute
                // changed here and puts back the original type.
                var restore = Api.ShiftService.GetShiftsManage().Data;
                restore.shiftsManage[0].startHour = startHour;
                restore.shiftsManage[3].endMinute = endMinute;
                Api.ShiftService.UpdateShift(new ShiftsManageUpdateRequestModel { shiftsManageType = type, shiftsManage = restore.shiftsManage });
            }
        }

        /// <summary>Every account of the store, page by page as the account list shows them.</summary>
        private static List<UsersInfo> AllAccounts()
        {
            var all = new List<UsersInfo>();
            for (int page = 1; ; page++)
            {
                var result = Api.AccountService.GetUsersPage(page);
                Assert.True(result.Successed, result.Message);
                all.AddRange(result.Data.Data);
                // Pages are read from 1 until the page count is reached; with a page count of 0 or
                // 1 the loop stops after the first page.
                if (page >= result.Data.PageCount) return all;
            }
        }

        [Fact]
        public void StaffAccountsAreListedAddedAndEditedAndADuplicateIsRefused()
        {
            Assert.Contains(AllAccounts(), u => u.account == "8002" && u.storeRoleIds == "2");

            // The mobile number is taken from the clock ticks (at most eight digits after 136), so
            // it differs between runs and the account can be found by it below.
            string mobile = "136" + System.DateTime.Now.Ticks % 100000000;
            var info = new UsersInfo { type = 2, userName = "Gina Cashier", state = 1, mobile = mobile, storeRoleIds = "2" };
            var created = Api.AccountService.CreateUserInfo(info);
            Assert.True(created.Successed, created.Message);
            // Creating the same info a second time must fail, which is the duplicate refusal.
            Assert.False(Api.AccountService.CreateUserInfo(info).Successed);

            Api.AccountService.CurrentUsersInfo = AllAccounts().Single(u => u.mobile == mobile);
            // The server assigns the account number, so it must not be left as "0".
            Assert.NotEqual("0", Api.AccountService.CurrentUsersInfo.account);
            var model = Api.AccountService.CurrentUsersInfo;
            model.userName = "Gina Keeper";
            model.storeRoleIds = "2,3";
            model.state = 2;
            var saved = Api.AccountService.UpdateUserInfo(model);
            Assert.True(saved.Successed, saved.Message);

            var edited = AllAccounts().Single(u => u.mobile == mobile);
            Assert.Equal(("Gina Keeper", "2,3", 2), (edited.userName, edited.storeRoleIds, edited.state));
            // Editing must change the existing account, not add another with the same mobile.
            Assert.Single(AllAccounts(), u => u.mobile == mobile);
        }

        [Fact]
        public void TheNegativeStockParameterIsReadAndSavedAndABadValueRefused()
        {
            OperateResult<List<ParametersResponseModel>> Read() => Api.LoginService.GetParameters();
            ParametersResponseModel NegativeStock() => Read().Data.Single(p => p.KeyName == EParametersKeyName.IsSaleNegativeStock);
            var parameter = NegativeStock();
            Assert.Equal("0", parameter.KeyValue);
            try
            {
                parameter.KeyValue = "1";
                var saved = Api.LoginService.UpdateParameters(new List<ParametersResponseModel> { parameter });
                Assert.True(saved.Successed, saved.Message);
                Assert.Equal("1", NegativeStock().KeyValue);
                // The server snapshot shows the saved value reached the store record as a boolean.
                Assert.True((bool)pos.Server.Snapshot()["stores"][0]["IsSaleNegativeStock"]);

                parameter.KeyValue = "maybe";
                // A value other than "0" or "1" is refused and leaves the stored "1" unchanged.
                Assert.False(Api.LoginService.UpdateParameters(new List<ParametersResponseModel> { parameter }).Successed);
                Assert.Equal("1", NegativeStock().KeyValue);
            }
            finally
            {
                // Put back the seed's "0" even if an assertion failed.
                parameter.KeyValue = "0";
                Api.LoginService.UpdateParameters(new List<ParametersResponseModel> { parameter });
            }
        }

        [Fact]
        public void TheShiftPreviewSumsTheCashiersPaidSalesSinceSignInByPayWay()
        {
            // This sale happens before sign-in, so the shift's sums below must not include it.
            CashSale(2m, (Gum, 1m));
            Assert.True(SignIn("50").Successed);
            var (cash, mixed) = TwoPaidSales();
            // An order created but not paid stays NoPay and must not count among the shift's
            // sales.
            PayJobTests.Checkout(pos, null, (Cola, 1m));
            Assert.Equal(EOrderState.NoPay, PayJobTests.CreateOrder().State);

            var preview = Api.AnalyzeService.GetShiftsFlowingPreview();
            Assert.True(preview.Successed, preview.Message);
            Assert.Equal(50m, preview.Data.StartAmount);
            // Two paid sales since sign-in; cash totals 76 over two payments (66 + 10) and the
            // balance is the mixed order less its 10 in cash.
            Assert.Equal((2, cash.OrderAmount + mixed.OrderAmount), (preview.Data.SaleOnlyCount, preview.Data.SaleOnlyAmount));
            AssertTakings(preview.Data.PaymentGroup, 76m, 2, mixed.OrderAmount - 10m);
            Assert.Equal(cash.OrderAmount + mixed.OrderAmount, preview.Data.ReceiptsAmount);
            Assert.Empty(preview.Data.RefundGroup);
        }

        [Fact]
        public void TheDayReportSumsTheStoresOrdersOfTheDayByPayWay()
        {
            var (cash, mixed) = TwoPaidSales();
            PayJobTests.Checkout(pos, Eve, (Gum, 3m));
            // The third order is hung on account for Eve and is never paid.
            var onAccount = Api.OrderService.FreeOrHangSaleOrder(EOrderBillType.Hang).Data;

            // The day page's request (AnalyzeShopDetailView.GetData) for today, and the day list row it is opened from.
            var request = new GetSaleOrderReportRequestModel { Page = 1, StoreId = 101, SaleType = EOrderSaleType.Retail, StartTime = DateTime.Today };
            var day = Api.AnalyzeService.GetSaleOrderReportDetail(request);
            Assert.True(day.Successed, day.Message);
            // The day counts all three orders, including the one on account, which also appears in
            // the hang figures.
            Assert.Equal((3, cash.OrderAmount + mixed.OrderAmount + onAccount.OrderAmount), (day.Data.SaleNum, day.Data.SaleAmount));
            Assert.Equal((1, onAccount.OrderAmount), (day.Data.HangNum, day.Data.HangAmount));
            var cashDay = day.Data.PaymentDay.Single(p => p.PayWayId == Cash);
            var balanceDay = day.Data.PaymentDay.Single(p => p.PayWayId == MemberBalance);
            Assert.Equal((2, 76m), (cashDay.RealityNum, cashDay.RealityAmount));
            Assert.Equal((1, mixed.OrderAmount - 10m), (balanceDay.RealityNum, balanceDay.RealityAmount));
            // The payment total leaves out the unpaid order on account: only the two paid orders
            // count.
            Assert.Equal(cash.OrderAmount + mixed.OrderAmount, day.Data.PaymenAmount);

            var list = Api.AnalyzeService.GetSaleOrderReport(request);
            Assert.True(list.Successed, list.Message);
            // The list has one row for today with the same sale amount as the detail, and
            // yesterday's detail has no sales.
            Assert.Equal((DateTime.Today, day.Data.SaleAmount), (list.Data.Data.Single().Date, list.Data.Data.Single().SaleAmount));
            request.StartTime = DateTime.Today.AddDays(-1);
            Assert.Equal(0, Api.AnalyzeService.GetSaleOrderReportDetail(request).Data.SaleNum);
        }

        [Fact]
        public void AHandedOverShiftIsReportedByIdWithItsSalesOnly()
        {
            Assert.True(SignIn("20").Successed);
            var (cash, mixed) = TwoPaidSales();
            long id = Api.AnalyzeService.GetShiftsFlowingPreview().Data.Id;
            Assert.True(Api.ShiftService.PassShiftsFlowing(new ShiftsFlowingPassRequestModel { id = id, endAmount = 120 }).Successed);
            // This cash sale comes after the hand-over, so the shift's report by id must not
            // include it.
            CashSale(2m, (Gum, 1m));

            // The shift list page (AnalyzeCashierView) lists handed-over shifts; its row opens the report by id.
            var page = Api.AnalyzeService.GetShiftsFlowingPage(new GetShiftsFlowingPagerRequestModel { Page = 1, StoreId = 101, State = EShiftsFlowingState.HandPass });
            Assert.True(page.Successed, page.Message);
            Assert.Equal(id, page.Data.Data.Single().Id);
            var report = Api.AnalyzeService.GetShiftsFlowingById(id);
            Assert.True(report.Successed, report.Message);
            Assert.Equal((EShiftsFlowingState.HandPass, 20m, 120m), (report.Data.State, report.Data.StartAmount, report.Data.EndAmount));
            Assert.Equal((2, cash.OrderAmount + mixed.OrderAmount), (report.Data.SaleOnlyCount, report.Data.SaleOnlyAmount));
            AssertTakings(report.Data.PaymentGroup, 76m, 2, mixed.OrderAmount - 10m);
            // An unknown id is refused rather than returning an empty report.
            Assert.False(Api.AnalyzeService.GetShiftsFlowingById(id + 1000).Successed);
        }
    }
}
