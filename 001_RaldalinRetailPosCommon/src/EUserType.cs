using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 用户类型
    /// </summary>
    [Description("用户类型")]
    public enum EUserType
    {
        /// <summary>
        /// 超管
        /// </summary>
        [Description("超管")]
        Supper = 1,

        /// <summary>
        /// 普通
        /// </summary>
        [Description("普通")]
        Ordinary = 2
    }
}
