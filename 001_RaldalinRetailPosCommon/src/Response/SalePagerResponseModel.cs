/*
 * Parses data into a SalePagerDataResponseModel on each read of DataInfo; null data returns a new
 * empty instance rather than null.
 */
using Newtonsoft.Json;

namespace Raldalin.RetailPos.Common.Response
{
    public class SalePagerResponseModel : BaseResponseModel
    {

        //流水信息
        public SalePagerDataResponseModel DataInfo
        {
            get
            {
                SalePagerDataResponseModel data_Info = new SalePagerDataResponseModel();

                if (data == null)
                    return data_Info;
                return JsonConvert.DeserializeObject<SalePagerDataResponseModel>(data.ToString());
            }
        }
    }
}
