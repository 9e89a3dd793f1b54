using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 促销规则类型
    /// </summary>
    [Description("促销规则类型")]
    public enum EPromotionRuleType
    {
        /// <summary>
        /// 按数量优惠
        /// </summary>
        [Description("按数量")]
        Number = 1,

        /// <summary>
        /// 按金额优惠
        /// </summary>
        [Description("按金额")]
        Money = 2,
    }
}
