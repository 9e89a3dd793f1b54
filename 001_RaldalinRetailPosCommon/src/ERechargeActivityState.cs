using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 会员充值 充值活动 状态
    /// </summary>
    public enum ERechargeActivityState
    {
        /// <summary>
        /// 启用
        /// </summary>
        [Description("启用")]
        Enable=1,
        /// <summary>
        /// 禁用
        /// </summary>
        [Description("禁用")]
        Disable=0
    }
}
