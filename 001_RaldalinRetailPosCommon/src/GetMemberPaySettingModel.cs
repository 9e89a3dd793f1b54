namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 获取会员支付配置
    /// </summary>
    public class GetMemberPaySettingModel
    {
        /// <summary>
        /// 会员付款
        /// </summary>
        public bool IsPaymentSettings { get; set; }
        /// <summary>
        /// 是否免密支付
        /// </summary>
        public bool IsDensityFree { get; set; }
    }
}
