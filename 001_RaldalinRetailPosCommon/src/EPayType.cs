using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 付款类型
    /// </summary>
    [Description("付款类型")]
    public enum EPayType
    {
        /// <summary>
        /// Values 5 and 6 also carry the description "未知", so looking up the description cannot
        /// tell them apart from Unknown.
        /// </summary>
        [Description("未知")]
        Unknown = 0,

        /// <summary>
        /// 刷卡
        /// </summary>
        [Description("刷卡")]
        SwipeCard = 1,

        /// <summary>
        /// 插卡(多数情况刷卡)
        /// </summary>
        [Description("插卡")]
        PlugInCard = 2,

        /// <summary>
        /// 挥卡（闪付）
        /// </summary>
        [Description("挥卡")]
        SwingCard = 3,

        /// <summary>
        /// 手机Pay
        /// </summary>
        [Description("手机Pay")]
        MobilePay = 4,

        /// <summary>
        /// 商家主动扫用户码，即用户被扫
        /// </summary>
        [Description("未知")]
        InitiativeSweep = 5,

        /// <summary>
        /// 用户主扫
        /// </summary>
        [Description("未知")]
        PassiveSweep = 6
    }
}
