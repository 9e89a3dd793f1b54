/*
 * Parses the base response's data into a PageDataResponseModel on every read of PagerData, and
 * returns an empty model when data is null.
 */
using Newtonsoft.Json;

namespace Raldalin.RetailPos.Common.Response
{
    public class PageResponseModel : BaseResponseModel
    {
        //分页信息

        public PageDataResponseModel PagerData
        {
            get
            {
                PageDataResponseModel data_Info = new PageDataResponseModel();

                if (data == null)
                    return data_Info;
                return JsonConvert.DeserializeObject<PageDataResponseModel>(data.ToString());
            }
        }
    }
}
