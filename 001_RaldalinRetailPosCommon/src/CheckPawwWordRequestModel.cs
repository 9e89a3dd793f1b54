namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 校验经理端登录密码请求实体
    /// </summary>
    public class CheckPawwWordRequestModel
    {
        /// <summary>
        /// 门店编号
        /// </summary>
        public long StoreId { get; set; }
        /// <summary>
        /// 通过AESUtil加密字符用的key+账号
        /// </summary>
        public string PassWord { get; set; }
    }
}
