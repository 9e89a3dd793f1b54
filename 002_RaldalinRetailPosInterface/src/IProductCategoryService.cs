/*
 * Defines the product category contract. It pairs a category tree query and a brand tree query,
 * each with a settable property of the same element type, and adds a paged list query. The
 * interface does not link the properties to the query results.
 */
using Raldalin.RetailPos.Common;
using System.Collections.Generic;

namespace Raldalin.RetailPos.Interface {
  public interface IProductCategoryService {
    List<GetProductCategoryTreeResponseModel> ProductCategoryTree { get; set; }

    OperateResult<List<GetProductCategoryTreeResponseModel>> GetProductCategoryTree(GetProductCategoryTreeRequestModel getProductCategoryTreeRequestModel);

    List<GetProductBrandTreeResponseModel> ProductBrandTree { get; set; }

    OperateResult<List<GetProductBrandTreeResponseModel>> GetProductBrandTree(GetProductBrandTreeRequestModel getProductBrandTreeRequestModel);

    OperateResult<PageInfoResponseModel<GetPageListResponseModel>> GetPageList(GetPageListRequestModel getPageListRequestModel);
  }
}
