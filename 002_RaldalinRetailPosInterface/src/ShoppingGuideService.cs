/*
 * Loads the promoter and shopping-guide list from the POS server with a GET request that has no
 * parameters, and any exception becomes a failed result with its message.
 */
namespace Raldalin.RetailPos.Interface
{
    using Raldalin.RetailPos.Common;
    using System;
    using System.Collections.Generic;

    /// <summary>推广员、导购员数据服务</summary>
    public class ShoppingGuideService : IShoppingGuideService
    {
        /// <summary>
        /// 获取推广员、导购员列表
        /// </summary>
        /// <returns></returns>
        public OperateResult<List<ShoppingGuideListResponseModel>> GetShoppingGuideList()
        {
            try
            {
                POSRestClient client = new POSRestClient();
                // The empty dictionary means no query parameters are sent.
                var dict = new Dictionary<string, string>();

                OperateResult<List<ShoppingGuideListResponseModel>> response = client.Get<List<ShoppingGuideListResponseModel>>(UrlHelper.UrlFindAnyShoppingUser, dict);
                return response;
            }
            catch (Exception e)
            {
                return OperateResult<List<ShoppingGuideListResponseModel>>.Fail(e.Message);
            }
        }
    }
}
