/*
 * Parses the untyped data of a base response as a JSON array of category records, going through
 * the text form of data.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Raldalin.RetailPos.Common.Response
{
    /// <summary>
    /// 分类响应
    /// </summary>
    public class CategoryResponseModel : BaseResponseModel
    {
        //分类list
        public List<CategoryDataResponseModel> ListCategory
        {
            get
            {
                List<CategoryDataResponseModel> categoryData = new List<CategoryDataResponseModel>();

                // Null data gives an empty list rather than null.
                if (data == null)
                    return categoryData;
                return JsonConvert.DeserializeObject<List<CategoryDataResponseModel>>(data.ToString());
            }
        }
    }
}
