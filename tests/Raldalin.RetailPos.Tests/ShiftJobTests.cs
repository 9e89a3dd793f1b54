using System.Collections.Generic;
using System.Linq;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Common.Request;
using Raldalin.RetailPos.Common.Response;
using Raldalin.RetailPos.Interface;
using Xunit;

namespace Raldalin.RetailPos.Tests
{
    /// <summary>J46 sign in with a float, J47 hand over, J48 shift schedule, J52 staff accounts, J53 negative-stock parameter.</summary>
    [Collection("pos")]
    public class ShiftJobTests
    {
        private readonly PosServerFixture pos;

        public ShiftJobTests(PosServerFixture pos)
        {
            this.pos = pos;
            pos.LogIn();
            HandOverOpenShift();
        }

        /// <summary>Hands over the logged-in cashier's open shift, if one is open.</summary>
        private static void HandOverOpenShift()
        {
            var open = Api.AnalyzeService.GetShiftsFlowingPreview();
            if (open.Successed)
                Assert.True(Api.ShiftService.PassShiftsFlowing(new ShiftsFlowingPassRequestModel { id = open.Data.Id, endAmount = 0 }).Successed);
        }

        /// <summary>Signs in as the sign-in page does: all-day is shift 0, else the shift picked (the first).</summary>
        private static OperateResult<PageInfoResponseModel> SignIn(string amount)
        {
            var schedule = Api.ShiftService.GetShiftsManage();
            Assert.True(schedule.Successed, schedule.Message);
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

            Assert.False(Api.AnalyzeService.GetShiftsFlowingPreview().Successed);
            var closed = Api.AnalyzeService.GetShiftsFlowingById(shift.Id);
            Assert.True(closed.Successed, closed.Message);
            Assert.Equal(EShiftsFlowingState.HandPass, closed.Data.State);
            Assert.Equal(50m, closed.Data.StartAmount);
            Assert.Equal(180.5m, closed.Data.EndAmount);
            Assert.NotNull(closed.Data.PassTime);
            Assert.False(Api.ShiftService.PassShiftsFlowing(pass).Successed);
        }

        [Fact]
        public void SavingTheScheduleKeepsTheNewTimesAndRefusesAnHourPast23()
        {
            var loaded = Api.ShiftService.GetShiftsManage();
            Assert.True(loaded.Successed, loaded.Message);
            Api.ShiftService.ResponseShiftsManageModel = loaded.Data;
            var shifts = loaded.Data.shiftsManage;
            Assert.Equal(4, shifts.Count);
            int type = loaded.Data.shiftsManageType, startHour = shifts[0].startHour, endMinute = shifts[3].endMinute;
            try
            {
                shifts[0].startHour = 7;
                shifts[3].endMinute = 30;
                var saved = Api.ShiftService.UpdateShift(new ShiftsManageUpdateRequestModel { shiftsManageType = 0, shiftsManage = shifts });
                Assert.True(saved.Successed, saved.Message);
                var reloaded = Api.ShiftService.GetShiftsManage().Data;
                Assert.Equal(0, reloaded.shiftsManageType);
                Assert.Equal(7, reloaded.shiftsManage[0].startHour);
                Assert.Equal(30, reloaded.shiftsManage[3].endMinute);

                shifts[1].endHour = 24;
                Assert.False(Api.ShiftService.UpdateShift(new ShiftsManageUpdateRequestModel { shiftsManageType = 1, shiftsManage = shifts }).Successed);
                Assert.Equal(0, Api.ShiftService.GetShiftsManage().Data.shiftsManageType);
            }
            finally
            {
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
                if (page >= result.Data.PageCount) return all;
            }
        }

        [Fact]
        public void StaffAccountsAreListedAddedAndEditedAndADuplicateIsRefused()
        {
            Assert.Contains(AllAccounts(), u => u.account == "8002" && u.storeRoleIds == "2");

            string mobile = "136" + System.DateTime.Now.Ticks % 100000000;
            var info = new UsersInfo { type = 2, userName = "Gina Cashier", state = 1, mobile = mobile, storeRoleIds = "2" };
            var created = Api.AccountService.CreateUserInfo(info);
            Assert.True(created.Successed, created.Message);
            Assert.False(Api.AccountService.CreateUserInfo(info).Successed);

            Api.AccountService.CurrentUsersInfo = AllAccounts().Single(u => u.mobile == mobile);
            Assert.NotEqual("0", Api.AccountService.CurrentUsersInfo.account);
            var model = Api.AccountService.CurrentUsersInfo;
            model.userName = "Gina Keeper";
            model.storeRoleIds = "2,3";
            model.state = 2;
            var saved = Api.AccountService.UpdateUserInfo(model);
            Assert.True(saved.Successed, saved.Message);

            var edited = AllAccounts().Single(u => u.mobile == mobile);
            Assert.Equal(("Gina Keeper", "2,3", 2), (edited.userName, edited.storeRoleIds, edited.state));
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
                Assert.True((bool)pos.Server.Snapshot()["stores"][0]["IsSaleNegativeStock"]);

                parameter.KeyValue = "maybe";
                Assert.False(Api.LoginService.UpdateParameters(new List<ParametersResponseModel> { parameter }).Successed);
                Assert.Equal("1", NegativeStock().KeyValue);
            }
            finally
            {
                parameter.KeyValue = "0";
                Api.LoginService.UpdateParameters(new List<ParametersResponseModel> { parameter });
            }
        }
    }
}
