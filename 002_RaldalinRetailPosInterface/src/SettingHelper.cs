/*
 * Keeps the system settings in one shared static object, replaces it from the system config file
 * when that file exists, and copies the server address, schema and port into UrlHelper. SaveConfig
 * writes the current object back to the same path, so UrlHelper only shows file values after
 * GetConfig has run.
 */
using System.IO;
using System.Xml;
using Raldalin.RetailPos.Common.Xml;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// 配置文件加载和保存。
    /// </summary>
    public class SettingHelper
    {
        /// <summary>
        /// 配置文件
        /// </summary>
        public static XmlSystemSetting Setting = new XmlSystemSetting();

        /// <summary>
        /// 加载配置文件到SystemSetting类
        /// </summary>
        public static void GetConfig()
        {
            // With no file, the default settings and the current UrlHelper values stay unchanged.
            if (!File.Exists(SettingsPathHelper.GetConfigFilePath(SettingsPathHelper.ConfigFileType.System)))
            {
                return;
            }

            Setting = XmlHelper.LoadFileToModel<XmlSystemSetting>(SettingsPathHelper.GetConfigFilePath(SettingsPathHelper.ConfigFileType.System));
            // UrlHelper is updated only when a server is set, so an empty server keeps the
            // existing URL values.
            if (!string.IsNullOrEmpty(Setting.Server))
            {
                UrlHelper.UrlApiServer = Setting.Server;
                // An empty schema falls back to https, and a port of 0 falls back to 443, so a
                // file with only a server gives https on port 443.
                UrlHelper.UrlSchema = string.IsNullOrEmpty(Setting.Schema) ? "https" : Setting.Schema;
                UrlHelper.UrlPort = Setting.Port == 0 ? 443 : Setting.Port;
            }
        }

        /// <summary>
        /// 把配置至写到配置文件
        /// </summary>
        public static void SaveConfig()
        {
            string xml = XmlHelper.ModelToXml(Setting);
            var doc = new XmlDocument();
            XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", "utf-8", "yes");
            doc.AppendChild(xmldecl);
            doc.LoadXml(xml);
            // This overwrites the file that GetConfig reads.
            doc.Save(SettingsPathHelper.GetConfigFilePath(SettingsPathHelper.ConfigFileType.System));
        }
    }
}
