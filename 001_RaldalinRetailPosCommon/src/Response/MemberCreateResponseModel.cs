using Newtonsoft.Json;

namespace Raldalin.RetailPos.Common.Response
{
    /// <summary>
    /// 会员创建响应
    /// </summary>
    public class MemberCreateResponseModel : BaseResponseModel
    {

    }

}
