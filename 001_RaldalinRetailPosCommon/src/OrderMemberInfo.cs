namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 下单会员信息
    /// </summary>
    public class OrderMemberInfo
    {
        /// <summary>
        /// 会员id
        /// </summary>
        public long MemberId { get; set; }

        /// <summary>
        /// 是否使用积分
        /// </summary>
        public bool IsUseIntegral { get; set; }
    }
}
