using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 促销活动状态
    /// </summary>
    [Description("促销活动状态")]
    public enum EActivityState
    {
        /// <summary>
        /// 未开始
        /// </summary>
        [Description("未开始")]
        Notstarted = 0,

        /// <summary>
        /// 促销中
        /// </summary>
        [Description("促销中")]
        Activities = 1,

        /// <summary>
        /// 已结束
        /// </summary>
        [Description("已结束")]
        over = 2
    }
}
