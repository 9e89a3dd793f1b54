namespace Raldalin.RetailPos.Common.Xml
{
    /// <summary>
    /// 收银机缓存信息节点
    /// </summary>
    public class XmlCacheInfo
    {
        /// <summary>
        /// 登录账号
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 是否人员登录
        /// </summary>
        public bool IsStore => !string.IsNullOrEmpty(UserName);
    }
}
