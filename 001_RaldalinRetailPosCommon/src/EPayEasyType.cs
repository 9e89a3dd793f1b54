using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 交易类型
    /// </summary>
    [Description("支付订单交易类型")]
    public enum EPayEasyType
    {
        /// <summary>
        /// 刷卡
        /// </summary>
        [Description("刷卡")]
        Card = 0,

        /// <summary>
        /// 用户主扫
        /// </summary>
        [Description("用户主扫")]
        Scan = 1,

        /// <summary>
        /// 用户被扫
        /// </summary>
        [Description("用户被扫")]
        BeScan = 2
    }
}
