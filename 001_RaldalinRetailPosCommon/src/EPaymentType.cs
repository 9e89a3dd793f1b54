using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 支付方式
    /// </summary>
    [Description("订单支付类型")]
    public enum EPaymentType
    {
        /// <summary>
        /// 正常
        /// </summary>
        [Description("支付")]
        Pay = 1,

        /// <summary>
        /// 退款
        /// </summary>
        [Description("退款")]
        Refund = 2
    }
}
