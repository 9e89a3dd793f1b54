using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 积分抵现使用限制
    /// </summary>
    public enum EDeductionLimit
    {
        /// <summary>
        /// 积分抵现订单不允许退货
        /// </summary>
        [Description("积分抵现订单不允许退货")]
        Not = 1,

        /// <summary>
        /// 积分抵现订单退货时，积分不退
        /// </summary>
        [Description("积分抵现订单退货时，积分不退")]
        Order = 2
    }
}
