namespace Raldalin.RetailPos.Common.Xml
{
    /// <summary>
    /// Xml更新文件模型
    /// </summary>
    public class XmlUpdateInfo
    {
        /// <summary>
        /// 应用程序名称
        /// </summary>
        public string AppName { get; set; }

        /// <summary>
        /// 应用程序版本，方便以后的更新提示
        /// </summary>
        public string AppVersion { get; set; }

        /// <summary>
        /// 需要强制升级最低版本号
        /// </summary>
        public string RequiredMinVersion { get; set; }

        /// <summary>
        /// 更新说明
        /// </summary>
        public string Describe { get; set; }

        /// <summary>
        /// 更新文件名，可以为 http://xxx/xxx.zip 等格式
        /// </summary>
        public string UpdateFileName { get; set; }

        /// <summary>
        /// 是否强制升级标志
        /// 如果需要强制升级，则为 true，否则为 false
        /// </summary>
        public bool IsForceToUpdate { get; set; }

        /// <summary>
        /// 更新时间
        /// </summary>
        public string UpdateTime { get; set; }
    }
}
