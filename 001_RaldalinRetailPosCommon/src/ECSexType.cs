/*
 * Lists a user's sex: 0 for unknown, 1 for male, 2 for female.
 */
using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 用户性别
    /// </summary>
    public enum ECSexType
    {
        /// <summary>
        /// 未知
        /// </summary>
        [Description("未知")]
        Unknown = 0,

        [Description("男")]
        Male = 1,

        [Description("女")]
        Female = 2
    }
}
