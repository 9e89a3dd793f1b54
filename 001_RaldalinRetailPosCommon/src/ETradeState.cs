using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 交易状态
    /// </summary>
    [Description("交易状态")]
    public enum ETradeState
    {
        /// <summary>
        /// 未支付
        /// </summary>
        [Description("未支付")]
        NoPay = 0,

        /// <summary>
        /// 支付成功
        /// </summary>
        [Description("支付成功")]
        PaySuccess = 1,

        /// <summary>
        /// 支付失败
        /// </summary>
        [Description("支付失败")]
        PayFail = 2,

        /// <summary>
        /// 交易关闭
        /// </summary>
        [Description("交易关闭")]
        Closed = 3,

        /// <summary>
        /// 支付超时
        /// </summary>
        [Description("支付超时")]
        OverTime = 4,

        /// <summary>
        /// 预授权成功
        /// </summary>
        [Description("预授权成功")]
        Refunding = 5,

        /// <summary>
        /// 被冲正
        /// </summary>
        [Description("被冲正")]
        Wash = 7,

        /// <summary>
        /// 预记状态
        /// </summary>
        [Description("预记状态")]
        Advance = 8,

        /// <summary>
        /// 其他错误
        /// </summary>
        [Description("其他错误")]
        OtherError = 9
    }
}
