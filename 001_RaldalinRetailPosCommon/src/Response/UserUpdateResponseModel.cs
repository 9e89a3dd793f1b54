/*
 * Parses data into a UsersInfo record; when data is null, the returned record keeps its defaults:
 * account and loginCount "0" and type 2.
 */
using Newtonsoft.Json;

namespace Raldalin.RetailPos.Common.Response
{
    public class UserUpdateResponseModel : BaseResponseModel
    {
        //账户信息
        public UsersInfo DataInfo
        {
            get
            {
                UsersInfo userInfo = new UsersInfo();

                if (data == null)
                    return userInfo;
                return JsonConvert.DeserializeObject<UsersInfo>(data.ToString());
            }
        }
    }
}
