/*
 * Parses the untyped data of a base response as a JSON array of brand records, using the text form
 * of data.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Raldalin.RetailPos.Common.Response
{
    /// <summary>
    /// 品牌响应
    /// </summary>
    public class BrandResponseModel : BaseResponseModel
    {
        //品牌list
        public List<BrandDataResponseModel> ListBrand
        {
            get
            {
                List<BrandDataResponseModel> brand = new List<BrandDataResponseModel>();

                // Null data gives an empty list rather than null.
                if (data == null)
                    return brand;
                return JsonConvert.DeserializeObject<List<BrandDataResponseModel>>(data.ToString());
            }
        }
    }
}
