/*
 * Reads data as the same recharge header model used for recharge queries, so the order result must
 * arrive in that paged shape; null data gives an empty header.
 */
using Newtonsoft.Json;

namespace Raldalin.RetailPos.Common.Response
{
    /// <summary>
    /// 创建支付の充值订单
    /// </summary>
    public class RechargeOrderCreateResponseModel : BaseResponseModel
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
