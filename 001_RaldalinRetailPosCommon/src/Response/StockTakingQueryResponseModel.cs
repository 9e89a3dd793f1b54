/*
 * Unwraps a stock-taking query response in two layers. DataInfo parses the base response's data
 * into a head model, and ListStockTakingInfo then parses that model's own data into
 * StockTakingInfo items. StockTakingInfo reuses the create request's fields unchanged.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Raldalin.RetailPos.Common.Response
{
    public class StockTakingQueryResponseModel : BaseResponseModel
    {
        /// <summary>
        /// 返回型Data
        /// </summary>
        public StockTakingQueryHeadResponseModel DataInfo
        {
            get
            {
                var result = new StockTakingQueryHeadResponseModel();
                if (data != null)
                    return JsonConvert.DeserializeObject<StockTakingQueryHeadResponseModel>(data.ToString());
                else
                    return result;
            }
        }
    }


    /// <summary>
    /// Its data is the member inherited from BaseHeadResponseModel, separate from the outer
    /// response's data.
    /// </summary>
    public class StockTakingQueryHeadResponseModel : BaseHeadResponseModel
    {
        /// <summary>
        /// 返回型ListStockTakingInfo集合
        /// </summary>
        public List<StockTakingInfo> ListStockTakingInfo
        {
            // Each read parses again; null data gives an empty list.
            get
            {
                var result = new List<StockTakingInfo>();
                if (data != null)
                    return JsonConvert.DeserializeObject<List<StockTakingInfo>>(data.ToString());
                else
                    return result;
            }
        }

    }

    /// <summary>
    /// 盘点数据对象   查询显示
    /// </summary>
    public class StockTakingInfo : Request.StockTakingCreateRequestModel
    {
       

       
    }
}
