namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 门店POS登录请求模型
    /// </summary>
    public class LoginRequestModel
    {
        /// <summary>
        /// 公司ID
        /// </summary>

        public long CompanyId { get; set; }
        /// <summary>
        /// 门店编号
        /// </summary>
        public long StoreId { get; set; }
        /// <summary>
        /// 机器号（随便传个字符）
        /// </summary>
        public string MachineNo { get; set; }
        /// <summary>
        /// 登录账户
        /// </summary>
        public string LoginAccount { get; set; }
        /// <summary>
        /// 密码
        /// </summary>
        public string Password { get; set; }
        /// <summary>
        /// 机器终端类型
        /// </summary>
        public EMachineType MachineType { get; set; }
        /// <summary>
        /// 登录授权方式
        /// </summary>
        public ELoginMode LoginMode { get; set; }
        /// <summary>
        /// 所使用的语言请求
        /// </summary>
        public string Language { get; set; }
    }
}
