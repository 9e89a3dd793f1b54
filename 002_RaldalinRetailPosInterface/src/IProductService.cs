/*
 * Defines a contract that holds a current product and runs a paged sale list query.
 */
using Raldalin.RetailPos.Common;

namespace Raldalin.RetailPos.Interface {
  public interface IProductService {

    ProductModel CurrentProduct { get; set; }
    OperateResult<PageInfoResponseModel<ProductModel>> GetSalePagerList(GetSalePageListRequestModel getSalePageListRequestModel);

  }
}
