using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 用户状态
    /// </summary>
    [Description("用户状态")]
    public enum EUserState
    {
        /// <summary>
        /// 正常
        /// </summary>
        [Description("正常")]
        Normal = 1,

        /// <summary>
        /// 锁定
        /// </summary>
        [Description("锁定")]
        Locking = 2,

        /// <summary>
        /// 注销
        /// </summary>
        [Description("注销")]
        Logout = 3
    }
}
