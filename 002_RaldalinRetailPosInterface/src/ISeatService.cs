/*
 * Defines the container contract: paged search, lookup and delete by long id, create-or-update
 * from one request, and product assignment. Calls that change data return OperateResult<object>.
 */
using Raldalin.RetailPos.Common;

namespace Raldalin.RetailPos.Interface {
  public interface ISeatService {

    OperateResult<PageInfoResponseModel<ProductContainerModel>> FindAnyAll(FindAnyAllRequestModel findAnyAllRequestModel);

    OperateResult<ProductContainerModel> GetContainerInfo(long id);

    OperateResult<object> CreateOrUpdate(CreateContainerRequestModel createContainerRequestModel);

    OperateResult<object> DeleteContainer(long id);

    OperateResult<object> SetProductContainer(SetProductContainerRequestModel setProductContainerRequestModel);
  }
}
