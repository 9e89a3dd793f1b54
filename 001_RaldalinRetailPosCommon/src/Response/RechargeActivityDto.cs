namespace Raldalin.RetailPos.Common.Response
{
    /// <summary>
    /// 充值活动
    /// </summary>
    public class RechargeActivityDto
    {
        /// <summary>
        /// 企业Id
        /// </summary>
        public long? CompanyId { get; set; }

        /// <summary>
        /// 活动编号
        /// </summary>
        public string ActivityNo { get; set; }

        /// <summary>
        /// 活动名称
        /// </summary>
        public string ActivityName { get; set; }

        /// <summary>
        /// 充值金额
        /// </summary>
        public decimal RechargeMoney { get; set; }

        /// <summary>
        /// 优惠金额
        /// </summary>
        public decimal DiscountMoney { get; set; }

        /// <summary>
        /// 活动状态
        /// </summary>
        public ERechargeActivityState ActivityState { get; set; }
    }
}
