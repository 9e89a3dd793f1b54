/*
 * Caps a points deduction: no limit, at most some money, or at most some points.
 */
using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 抵扣类型
    /// </summary>
    public enum EDeductionType
    {
        /// <summary>
        /// Despite its name, this value means no limit.
        /// </summary>
        [Description("无限制")]
        Max = 1,

        [Description("最多抵扣XX元")]
        MaxMoney = 2,

        [Description("最多抵扣XX积分")]
        MaxIntegral = 3
    }
}
