/*
 * Defines a contract with one call that returns the shopping guide list.
 */
using Raldalin.RetailPos.Common;
using System.Collections.Generic;

namespace Raldalin.RetailPos.Interface {
  public interface IShoppingGuideService {
    OperateResult<List<ShoppingGuideListResponseModel>> GetShoppingGuideList();
  }
}
