using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 短信验证码类型
    /// </summary>
    [Description("短信验证码类型")]
    public enum EMobileVerificationType
    {
        /// <summary>
        /// 登录
        /// </summary>
        [Description("登录")]
        Login = 1,

        /// <summary>
        /// 注册
        /// </summary>
        [Description("注册")]
        Register = 2,

        /// <summary>
        /// 添加会员
        /// </summary>
        [Description("添加会员")]
        AddMember = 3,

        /// <summary>
        /// 修改手机号
        /// </summary>
        [Description("修改手机号")]
        UpdateMobile = 4
    }
}
