/*
 * Parses data directly as a JSON array of seat records, with every field a string, and skips the
 * Formater step used by the member lists. Null data yields an empty list.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Raldalin.RetailPos.Common.Response
{
    /// <summary>
    /// 座位查询响应
    /// </summary>
    public class SeatFindAnyAllResponseModel:BaseResponseModel
    {
        /// <summary>
        /// 座位list
        /// </summary>
        public List<SeatFindAnyAllDataResponseModel> ListSeat
        {
            get
            {
                List<SeatFindAnyAllDataResponseModel> modelData = new List<SeatFindAnyAllDataResponseModel>();

                if (data == null)
                    return modelData;
                return JsonConvert.DeserializeObject<List<SeatFindAnyAllDataResponseModel>>(data.ToString());
            }
        }
    }
}
