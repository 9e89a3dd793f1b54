/*
 * Fetches product category trees, brand trees and paged product lists from the server through
 * POSRestClient. The last successful category and brand trees are kept in public properties so
 * selection lists can reuse them without another call. Each request model is flattened into a
 * string dictionary of query parameters. Exceptions become failed OperateResult values carrying
 * the exception message, so callers check Successed instead of catching.
 */
using System.Collections.Generic;
using System.Linq;
using Raldalin.RetailPos.Common;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// 商品分类
    /// </summary>
    public class ProductCategoryService : IProductCategoryService
    {

        /// <summary>
        /// 当前商品分类树
        /// 后续所有商品分类选择框显示列表 均采用此分类树
        /// 减少服务器调用
        /// </summary>
        public List<GetProductCategoryTreeResponseModel> ProductCategoryTree { get; set; } = null;

        /// <summary>
        /// 商品品牌树(后续所有商品品牌选择框显示列表 均采用此分类树)
        /// </summary>
        public List<GetProductBrandTreeResponseModel> ProductBrandTree { get; set; } = null;

        /// <summary>
        /// 获取商品分类树列表
        /// </summary>
        /// <param name="getProductCategoryTreeRequestModel">商品分类树请求对象</param>
        /// <returns>运行结果</returns>
        public OperateResult<List<GetProductCategoryTreeResponseModel>> GetProductCategoryTree(GetProductCategoryTreeRequestModel getProductCategoryTreeRequestModel)
        {
            try
            {
                POSRestClient restClient = new POSRestClient();
                // Null property values become empty strings and the rest use ToString. For
                // example, a model with one property null and another equal to 2 is sent as "" and
                // "2".
                var requestParams =
                    getProductCategoryTreeRequestModel.ToDictionary()
                        .ToDictionary(k => k.Key, k => k.Value == null ? "" : k.Value.ToString());
                // A null result from the client is passed back as null rather than turned into a
                // failure.
                var result = restClient.Get<List<GetProductCategoryTreeResponseModel>>(UrlHelper.UrlProductCategoryGetTree, requestParams);
                // The cache is replaced only on success. A failed call keeps the previous tree and
                // still returns the failed result.
                if (result != null && result.Successed)
                {
                    ProductCategoryTree = result.Data;
                }
                return result;
            }
            catch (System.Exception e)
            {
                // Only the exception message is kept as the failure text.
                return OperateResult<List<GetProductCategoryTreeResponseModel>>.Fail(e.Message);
            }
        }

        /// <summary>
        /// 获取商品品牌树列表
        /// </summary>
        /// <param name="getProductBrandTreeRequestModel">商品品牌树请求对象</param>
        /// <returns>运行结果</returns>
        public OperateResult<List<GetProductBrandTreeResponseModel>> GetProductBrandTree(GetProductBrandTreeRequestModel getProductBrandTreeRequestModel)
        {
            try
            {
                POSRestClient restClient = new POSRestClient();
                var requestParams =
                    getProductBrandTreeRequestModel.ToDictionary()
                        .ToDictionary(k => k.Key, k => k.Value == null ? "" : k.Value.ToString());
                var result = restClient.Get<List<GetProductBrandTreeResponseModel>>(UrlHelper.UrlProductBrandGetTree, requestParams);
                if (result != null && result.Successed)
                {
                    // Same rule as the category tree: only a successful response replaces
                    // ProductBrandTree.
                    ProductBrandTree = result.Data;
                }
                return result;
            }
            catch (System.Exception e)
            {
                return OperateResult<List<GetProductBrandTreeResponseModel>>.Fail(e.Message);
            }

        }

        /// <summary>
        /// 获取分页对象
        /// </summary>
        /// <param name="getPageListRequestModel"></param>
        /// <returns></returns>
        public OperateResult<PageInfoResponseModel<GetPageListResponseModel>> GetPageList(GetPageListRequestModel getPageListRequestModel)
        {
            try
            {
                POSRestClient restClient = new POSRestClient();
                var requestParams =
                    getPageListRequestModel.ToDictionary()
                        .ToDictionary(k => k.Key, k => k.Value == null ? "" : k.Value.ToString());
                // Unlike the two tree calls, paged results are returned without being cached.
                var result = restClient.Get<PageInfoResponseModel<GetPageListResponseModel>>(UrlHelper.UrlProductPagerList, requestParams);
                return result;
            }
            catch (System.Exception e)
            {
                return OperateResult<PageInfoResponseModel<GetPageListResponseModel>>.Fail(e.Message);
            }

        }
    }
}
