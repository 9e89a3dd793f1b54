/*
 * Parses data into a ShiftsFlowingPageDataResponseModel each time DataInfo is read; null data
 * gives a new empty instance, so callers get an object rather than null.
 */
using Newtonsoft.Json;

namespace Raldalin.RetailPos.Common.Response
{
    public class ShiftsFlowingPreviewResponseModel : BaseResponseModel
    {
        //数据信息
        //流水信息
        public ShiftsFlowingPageDataResponseModel DataInfo
        {
            get
            {
                ShiftsFlowingPageDataResponseModel data_Info = new ShiftsFlowingPageDataResponseModel();

                if (data == null)
                    return data_Info;
                return JsonConvert.DeserializeObject<ShiftsFlowingPageDataResponseModel>(data.ToString());
            }
        }
    }
}
