namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 促销赠送信息
    /// </summary>
    public class GiveOrChangeResponseModel : BaseResponseModel
    {
    }
}
