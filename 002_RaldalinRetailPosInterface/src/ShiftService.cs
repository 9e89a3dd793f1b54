using System;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Common.Request;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// 班次服务
    /// The store's shift schedule, opening a shift with its float (签到) and handing it over (交班).
    /// The server takes the store and the cashier from the session. Failures, exceptions included,
    /// come back as a failed result with the message.
    /// </summary>
    public class ShiftService : IShiftService
    {
        /// <summary>
        /// The schedule last loaded by the schedule page, edited and sent back by it.
        /// </summary>
        public ShiftsManageResponseModel ResponseShiftsManageModel { get; set; }

        /// <summary>
        /// 获取班次设置
        /// </summary>
        public OperateResult<ShiftsManageResponseModel> GetShiftsManage()
        {
            try
            {
                return new POSRestClient().Get<ShiftsManageResponseModel>(UrlHelper.UrlFindAnyShiftManage);
            }
            catch (Exception ex)
            {
                return OperateResult<ShiftsManageResponseModel>.Fail(ex.Message);
            }
        }

        /// <summary>
        /// 保存班次设置
        /// </summary>
        public OperateResult<PageInfoResponseModel> UpdateShift(ShiftsManageUpdateRequestModel req)
        {
            try
            {
                return new POSRestClient().Post<ShiftsManageUpdateRequestModel, PageInfoResponseModel>(UrlHelper.UrlUpdateShiftManage, req);
            }
            catch (Exception ex)
            {
                return OperateResult<PageInfoResponseModel>.Fail(ex.Message);
            }
        }

        /// <summary>
        /// 签到：开班并登记备用金
        /// </summary>
        public OperateResult<PageInfoResponseModel> CreateShift(ShiftsFlowingCreateRequestModel req)
        {
            try
            {
                return new POSRestClient().Post<ShiftsFlowingCreateRequestModel, PageInfoResponseModel>(UrlHelper.UrlCreateShiftFlowing, req);
            }
            catch (Exception ex)
            {
                return OperateResult<PageInfoResponseModel>.Fail(ex.Message);
            }
        }

        /// <summary>
        /// 交班：登记下放余额
        /// </summary>
        public OperateResult<object> PassShiftsFlowing(ShiftsFlowingPassRequestModel shiftsFlowingPassModelcs)
        {
            try
            {
                return new POSRestClient().Post<ShiftsFlowingPassRequestModel, object>(UrlHelper.UrlPassShiftsFlowing, shiftsFlowingPassModelcs);
            }
            catch (Exception ex)
            {
                return OperateResult<object>.Fail(ex.Message);
            }
        }
    }
}
