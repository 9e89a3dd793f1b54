/*
 * Exposes a stock-taking response's data payload as a StockTakingListInfo by parsing the string
 * form of the inherited data member with Json.NET.
 */
using Newtonsoft.Json;

namespace Raldalin.RetailPos.Common.Response
{
    public class StockTakingContentResponseModel:BaseResponseModel
    {
        /// <summary>
        /// 返回型ListDetails
        /// </summary>
        public StockTakingListInfo DataInfo
        {
            get
            {
                var result = new StockTakingListInfo();
                // A null payload yields an empty instance rather than null.
                if (data != null)
                    return JsonConvert.DeserializeObject<StockTakingListInfo>(data.ToString());
                else
                    return result;
            }
        }

      
    }
}
