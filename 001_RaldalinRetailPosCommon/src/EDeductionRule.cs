/*
 * Chooses between no points deduction (1) and deduction by an exchange ratio (2).
 */
using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 抵扣规则
    /// </summary>
    public enum EDeductionRule
    {
        [Description("不抵扣")]
        Not = 1,

        [Description("按兑换比率抵扣")]
        Ratio = 2
    }
}
