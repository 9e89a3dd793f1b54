namespace Raldalin.RetailPos.Common.Request
{
    /// <summary>
    /// password is the new password already hashed to 32 characters by the caller, not plain text.
    /// </summary>
    public class UserPwdResetRequestModel
    {
        /// <summary>
        /// Id
        /// </summary>
        public string id { get; set; }

        /// <summary>
        /// 新密码M5 32位
        /// </summary>
        public string password { get; set; }
    }

    public class UserPwdUpdateRequestModel
    {
        /// <summary>
        /// 旧密码
        /// </summary>
        public string oldPassword { get; set; }

        /// <summary>
        /// 新密码
        /// </summary>
        public string password { get; set; }

        /// <summary>
        /// 新密码确认
        /// </summary>
        public string confirmPassword { get; set; }
    }

    /// <summary>
    /// Page defaults to 1 and PageSize to 3. Both are nullable, so a caller can set them to null.
    /// </summary>
    public class UserQueryRequestModel
    {
        /// <summary>
        /// TotalCount
        /// </summary>
        public int TotalCount { get; set; }

        /// <summary>
        /// Page，默认为1
        /// </summary>
        public int? Page { get; set; } = 1;

        /// <summary>
        /// PageSize，默认为3
        /// </summary>
        public int? PageSize { get; set; } = 3;
    }
}
