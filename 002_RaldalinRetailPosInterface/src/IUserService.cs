/*
 * Defines a contract that holds the current user, company, status, device id and online and
 * receipt flags, plus one call returning AppMyHomeModel.
 */
using Raldalin.RetailPos.Common;

namespace Raldalin.RetailPos.Interface {
  public interface IUserService {
    OperateResult<AppMyHomeModel> GetShiftsFlowing();
    UserModel User { get; set; }
    CompanyModel Company { get; set; }
    string Status { get; set; }
    string DevId { get; set; }
    bool IsOnline { get; set; }
    bool IsReceiptOn { get; set; }

    string Schedule { get; set; }


  }
}
