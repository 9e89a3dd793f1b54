/*
 * Holds a shift type number and an untyped shiftsManage value. On each read of ListShift, it turns
 * that value back into text and parses it as a JSON array of shift records.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Raldalin.RetailPos.Common.Response
{
    public class ShiftsManageHeadResponseModel
    {
        public int shiftsManageType { get; set; }
        public object shiftsManage { get; set; }
        /// <summary>
        /// 班次状态list
        /// </summary>
        public List<ShiftsManageDataResponseModel> ListShift
        {
            get
            {
                List<ShiftsManageDataResponseModel> shiftsManageList = new
                    List<ShiftsManageDataResponseModel>();

                // Null shiftsManage gives an empty list rather than null.
                if (shiftsManage == null)
                    return shiftsManageList;

                return JsonConvert.DeserializeObject<List<ShiftsManageDataResponseModel>>
                    (shiftsManage.ToString());
            }
        }
    }
}
