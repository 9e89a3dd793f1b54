namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 会员优惠卷请求实体
    /// </summary>
    public class GetMemberCouponListRequestModel : BaseRequestModel
    {
        /// <summary>
        /// 公司ID
        /// </summary>
        public long CompanyId { get; set; }
        /// <summary>
        /// 会员ID
        /// </summary>
        public long MemberId { get; set; }
        /// <summary>
        /// 优惠卷ID
        /// </summary>
        public long? CouponId { get; set; }
    }
}
