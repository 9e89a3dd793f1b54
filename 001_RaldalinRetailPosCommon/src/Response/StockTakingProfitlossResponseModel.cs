/*
 * Unwraps a stock-taking profit/loss response in two stages. DataInfo deserializes the outer data
 * into a head model, whose ListProfitloss deserializes its own data into StockTakingProfitlossInfo
 * items. Both getters rebuild on every read, and a null data gives an empty model or list.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Raldalin.RetailPos.Common.Response
{
    public class StockTakingProfitlossResponseModel : BaseResponseModel
    {
        public StockTakingProfitlossHeadResponseModel DataInfo
        {
            get
            {
                StockTakingProfitlossHeadResponseModel model = new StockTakingProfitlossHeadResponseModel();
                if (data == null) return model;
                model = JsonConvert.DeserializeObject<StockTakingProfitlossHeadResponseModel>(data.ToString());
                return model;
            }
        }
        
    }
    public class StockTakingProfitlossHeadResponseModel : BaseHeadResponseModel
    {
        public List<StockTakingProfitlossInfo> ListProfitloss
        {
            get
            {
                List<StockTakingProfitlossInfo> list = new List<StockTakingProfitlossInfo>();
                if (data == null) return list;
                
                // This data must be a JSON array, or deserialization throws.
                list = JsonConvert.DeserializeObject<List<StockTakingProfitlossInfo>>(data.ToString());
                return list;
            }
        }
    }
}
