namespace Raldalin.RetailPos.Common.Xml
{
    /// <summary>
    /// 多语言资源
    /// </summary>
    public class XmlLanguageInfo
    {
        /// <summary>
        /// 多语言类型
        /// </summary>
        public LanguageTypes languageTypes { get; set; }
    }
}
