namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 会员标签
    /// </summary>
    public class MemberSignModel : BaseModel
    {
    }
}
