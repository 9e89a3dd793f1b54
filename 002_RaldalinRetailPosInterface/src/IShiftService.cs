/*
 * Defines the shift contract: it fetches the shift manage model, holds one in a property, and
 * passes shift flowing. UpdateShift and CreateShift both return the non-generic
 * PageInfoResponseModel.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Common.Request;
using Raldalin.RetailPos.Common.Response;

namespace Raldalin.RetailPos.Interface {
  public interface IShiftService {
    OperateResult<ShiftsManageResponseModel> GetShiftsManage();

    ShiftsManageResponseModel ResponseShiftsManageModel { get; set; }

    OperateResult<object> PassShiftsFlowing(ShiftsFlowingPassRequestModel shiftsFlowingPassModelcs);

    OperateResult<PageInfoResponseModel> UpdateShift(ShiftsManageUpdateRequestModel req);

    OperateResult<PageInfoResponseModel> CreateShift(ShiftsFlowingCreateRequestModel req);
  }
}
