/*
 * Fetches the area list from the server by sending a GET through a new POSRestClient to
 * UrlHelper.UrlGetAreaData with no parameters, and returns the client's wrapped result.
 */
using Raldalin.RetailPos.Common;
using System.Collections.Generic;

namespace Raldalin.RetailPos.Interface
{
    public class CommonService : ICommonService
    {
        /// <summary>
        ///  获取地址信息
        /// </summary>
        public OperateResult<List<AreaDto>> GetAreaData()
        {
            var client = new POSRestClient();
            Dictionary<string, string> param = new Dictionary<string, string>();
            return client.Get<List<AreaDto>>(UrlHelper.UrlGetAreaData, param);
        }
    }
}
