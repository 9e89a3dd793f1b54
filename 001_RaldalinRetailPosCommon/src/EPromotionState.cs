using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 活动状态
    /// </summary>
    [Description("促销单据状态")]
    public enum EPromotionState
    {
        /// <summary>
        /// 禁用
        /// </summary>
        [Description("禁用")]
        NotOpening = 0,

        /// <summary>
        /// 启用
        /// </summary>
        [Description("启用")]
        Opening = 1
    }
}
