using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 会员等级状态
    /// </summary>
    [Description("会员等级状态")]
    public enum EMemberLevelState
    {
        /// <summary>
        /// 停用
        /// </summary>
        [Description("停用")]
        Frozen = 0,

        /// <summary>
        /// 正常
        /// </summary>
        [Description("正常")]
        Normal = 1,
    }
}
