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
                    // data is dereferenced without a null check on this path, and it must parse as
                    // a JSON boolean.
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
