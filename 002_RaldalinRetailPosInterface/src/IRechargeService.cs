/*
 * Defines a contract that fetches recharge activities for one company id and holds a settable
 * IsRechargeFromCart flag.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Common.Response;
using System.Collections.Generic;

namespace Raldalin.RetailPos.Interface {
  public interface IRechargeService {
    bool IsRechargeFromCart { get; set; }
    OperateResult<List<RechargeActivityDto>> GetRechargeActivitylist(long companyId);
  }
}
