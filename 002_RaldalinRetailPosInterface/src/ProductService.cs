/*
 * Requests one page of sellable products from the server. The request model is flattened into
 * string query parameters, with null values sent as empty strings, and any exception becomes a
 * failed OperateResult carrying the exception message.
 */
using System;
using System.Linq;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Common.Models;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// 商品服务
    /// </summary>
    public class ProductService : IProductService
    {
        /// <summary>
        /// 当前绑定商品
        /// 查看商品详细时绑定
        /// </summary>
        public ProductModel CurrentProduct { get; set; } = null;



        /// <summary>
        /// 获取分页列表
        /// </summary>
        /// <param name="getSalePageListRequestModel">获取分页了列表请求对象</param>
        /// <returns>运行结果</returns>
        public OperateResult<PageInfoResponseModel<ProductModel>> GetSalePagerList(GetSalePageListRequestModel getSalePageListRequestModel)
        {
            try
            {
                POSRestClient restClient = new POSRestClient();
                var requestParams =
                    getSalePageListRequestModel.ToDictionary()
                        .ToDictionary(k => k.Key, k => k.Value == null ? "" : k.Value.ToString());
                // The client's result is returned as it is, whether null, failed or successful,
                // and nothing is cached.
                var result = restClient.Get<PageInfoResponseModel<ProductModel>>(UrlHelper.UrlProductSalePagerList, requestParams);
                return result;
            }
            catch (System.Exception e)
            {
                return OperateResult<PageInfoResponseModel<ProductModel>>.Fail(e.Message);
            }
        }
    }
}
