using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 优惠券状态
    /// </summary>
    [Description("优惠券状态")]
    public enum ECoupongState
    {
        /// <summary>
        /// 未使用
        /// </summary>
        [Description("未使用")]
        NotUsed = 0,

        /// <summary>
        /// 已使用
        /// </summary>
        [Description("已使用")]
        Used = 1,

        /// <summary>
        /// 已过期
        /// </summary>
        [Description("已过期")]
        overdue = 2
    }
}
