/*
 * Parses data directly as a JSON array of shopping user records on each read of ListShoppingUser.
 * A null data gives an empty list, so callers need no null check for that case.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Raldalin.RetailPos.Common.Response
{
    /// <summary>
    /// 导购员响应
    /// </summary>
   public class ShoppingUserResponseModel : BaseResponseModel
    {
        /// <summary>
        /// 导购员list
        /// </summary>
        public List<ShoppingUserDataResponseModel> ListShoppingUser
        {
            get
            {
                List<ShoppingUserDataResponseModel> modelData = new List<ShoppingUserDataResponseModel>();

                if (data == null)
                    return modelData;
                return JsonConvert.DeserializeObject<List<ShoppingUserDataResponseModel>>(data.ToString());
            }
        }
    }
}
