/*
 * Marks a payment method configuration as enabled (1) or stopped (2); 0 has no member.
 */
using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 支付方式配置的状态
    /// </summary>
    [Description("支付配置状态")]
    public enum EPayWayConfigStateType
    {
        [Description("启用")]
        Enable = 1,

        [Description("停用")]
        Discontinuation = 2,

    }
}
