using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 会员充值状态
    /// </summary>
    [Description("会员充值状态")]
    public enum ERechargeOrderState
    {
        /// <summary>
        /// 未支付
        /// </summary>
        [Description("未支付")]
        WaitPay = 0,
        /// <summary>
        /// 交易成功
        /// </summary>
        [Description("交易成功")]
        Success = 1,
        /// <summary>
        /// 付款失败
        /// </summary>
        [Description("付款失败")]
        Fail = 2,
        /// <summary>
        /// 已退款
        /// </summary>
        [Description("已退款")]
        Refund = 3
    }
}
