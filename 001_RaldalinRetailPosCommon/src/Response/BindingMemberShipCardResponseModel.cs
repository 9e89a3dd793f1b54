using System;
using Newtonsoft.Json;

namespace Raldalin.RetailPos.Common.Response
{
    /// <summary>
    /// Reply to binding a membership card; DataInfo reports whether the bind succeeded.
    /// </summary>
    public class BindingMemberShipCardResponseModel : BaseResponseModel
    {
        //绑定会员卡
        public bool DataInfo
        {
            // Only a reply with successed set and code exactly "200" is read as a bind result.
            get
            {
                if (successed && code == "200")
                {
                    // Empty data is read as false; a boxed bool is returned as is, otherwise data
                    // must parse as a JSON boolean.
                    if (string.IsNullOrWhiteSpace(Convert.ToString(data)))
                    {
                        return false;
                    }
                    if (data is bool)
                    {
                        return (bool)data;
                    }
                    return JsonConvert.DeserializeObject<bool>(data.ToString());
                }
                else
                {
                    // Any failure flag or other code is reported as false, with no exception.
                    return false;
                }
              
            }
        }
    }
}
