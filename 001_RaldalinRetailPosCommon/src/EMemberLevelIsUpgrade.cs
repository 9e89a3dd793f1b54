using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 会员级别自动升降级
    /// </summary>
    [Description("会员等级自动升级")]
    public enum EMemberLevelIsUpgrade
    {
        /// <summary>
        /// 否
        /// </summary>
        [Description("否")]
        NO = 0,
        /// <summary>
        /// 是
        /// </summary>
        [Description("是")]
        YES = 1
    }
}
