using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 扫码类型
    /// </summary>
    [Description("扫码类型")]
    public enum EScanType
    {
        /// <summary>
        /// Zero is the unset default. Known scan channels start at 1.
        /// </summary>
        [Description("未定义")]
        Undefined = 0,

        /// <summary>
        /// 微信
        /// </summary>
        [Description("微信")]
        WeChat = 1,

        /// <summary>
        /// 支付宝
        /// </summary>
        [Description("支付宝")]
        AliPay = 2,

        /// <summary>
        /// 银联
        /// </summary>
        [Description("银联")]
        UnionPay = 3
    }
}
