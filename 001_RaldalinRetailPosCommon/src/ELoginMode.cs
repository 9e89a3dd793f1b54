using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 登录方式
    /// </summary>
    [Description("登录方式")]
    public enum ELoginMode
    {
        /// <summary>
        /// 密码登录
        /// </summary>
        [Description("密码登录")]
        Password = 1,

        /// <summary>
        /// 短信验证码
        /// </summary>
        [Description("短信验证码")]
        VerificationCode = 2,

        /// <summary>
        /// 免密登录
        /// </summary>
        [Description("免密登录")]
        NoPassword = 3
    }
}
