namespace Raldalin.RetailPos.Common.Response
{
    /// <summary>
    /// 会员卡信息响应
    /// </summary>
    public class MemberShipCardInfoResponseModel : BaseResponseModel
    {


    }
}
