using Raldalin.RetailPos.Common.Enums;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 手机短信验证请求实体
    /// </summary>
    public class MobileVerificationRequestModel
    {
        /// <summary>
        /// 验证类型，1绑定手机，2找回密码
        /// </summary>
        public EMobileVerificationType VerificationType { get; set; }
        /// <summary>
        /// 手机
        /// </summary>
        public string Mobile { get; set; }
    }
}
