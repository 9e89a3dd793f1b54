namespace Raldalin.RetailPos.Common
{

    /// <summary>
    /// 员工账户
    /// </summary>
    public class AccountItemModel
    {
        /// <summary>
        /// 是否是超级管理员
        /// </summary>
        public bool IsSu { get; set; }

        /// <summary>
        /// 姓名
        /// </summary>
        public string User { get; set; }

        /// <summary>
        /// 员工ID
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// 店长
        /// </summary>
        public bool IsBoss { get; set; }

        /// <summary>
        /// 店员
        /// </summary>
        public bool IsSale { get; set; }

        /// <summary>
        /// 收银员
        /// </summary>
        public bool IsCashier { get; set; }

        /// <summary>
        /// 账户名称
        /// </summary>
        public string Account { get; set; }

        /// <summary>
        /// 上次登录时间
        /// </summary>
        public string LastLoginTime { get; set; }

        /// <summary>
        /// 账户状态
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// 手机号码
        /// </summary>
        public string Tel { get; set; }

        /// <summary>
        /// 密码
        /// </summary>
        public string Pwd { get; set; }
    }
}
