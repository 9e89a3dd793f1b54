using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 支付订单类型
    /// </summary>
    [Description("支付明类型")]
    public enum EPaymentOrderType
    {
        /// <summary>
        /// 无
        /// </summary>
        [Description("无")]
        None = 0,

        /// <summary>
        /// 销售
        /// </summary>
        [Description("销售订单")]
        Sale = 1,

        /// <summary>
        /// 充值
        /// </summary>
        [Description("会员充值")]
        Recharge = 2,
    }
}
