/*
 * Parses data into the recharge header model, which takes its paging fields from the base header
 * and whose ListRecharge parses the inner data; null data gives an empty header.
 */
using Newtonsoft.Json;

namespace Raldalin.RetailPos.Common.Response
{
    /// <summary>
    /// 获取充值记录
    /// </summary>
    public class RechargeGetResponseModel : BaseResponseModel
    {
        //充值信息
        public RechargeGetHeadResponseModel DataInfo
        {
            get
            {
                RechargeGetHeadResponseModel data_Info = new RechargeGetHeadResponseModel();

                if (data == null)
                    return data_Info;
                return JsonConvert.DeserializeObject<RechargeGetHeadResponseModel>(data.ToString());
            }
        }
    }
}
