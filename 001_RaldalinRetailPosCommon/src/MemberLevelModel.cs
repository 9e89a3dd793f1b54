namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 会员级别
    /// </summary>
    public class MemberLevelModel : BaseModel
    {
    }
}
