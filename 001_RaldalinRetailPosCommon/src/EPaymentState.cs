using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 订单支付状态
    /// </summary>
    [Description("订单支付明细表状态")]
    public enum EPaymentState
    {
        /// <summary>
        /// 支付中
        /// </summary>
        [Description("支付中")]
        DuringThePayment = 1,

        /// <summary>
        /// 支付失败
        /// </summary>
        [Description("支付失败")]
        Failure = 2,

        /// <summary>
        /// 支付成功
        /// </summary>
        [Description("支付成功")]
        Success = 3,

        /// <summary>
        /// 支付超时
        /// </summary>
        [Description("支付超时")]
        Overtime = 4,

        /// <summary>
        /// 支付取消
        /// </summary>
        [Description("支付取消")]
        Cancel = 5
    }
}
