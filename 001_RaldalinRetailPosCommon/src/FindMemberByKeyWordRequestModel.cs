namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 根据关键字模糊搜索会员是否存在请求实体
    /// </summary>
    public class FindMemberByKeyWordRequestModel
    {
        /// <summary>
        /// 公司Id
        /// </summary>
        public long CompanyId { get; set; }
        /// <summary>
        /// 会员姓名（实名）、会员编码、会员手机号、会员卡号
        /// </summary>
        public string KeyWord { get; set; }
    }
}
