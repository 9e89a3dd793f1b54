namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 校验会员手机号是否存在
    /// </summary>
    public class CheckMemberMobileRequestModel
    {
        /// <summary>
        /// 公司ID
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// 手机号
        /// </summary>
        public string Mobile { get; set; }
    }
}
