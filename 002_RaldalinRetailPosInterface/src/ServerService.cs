/*
 * Keeps the server's user name, password and back-office address, opens that address, and reads or
 * writes appSettings entries in this program's exe config file. A write saves the file and
 * refreshes the cached section, so a later read returns the new value.
 */
using System.Configuration;
using System.Diagnostics;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// 服务器信息与本程序配置(app config)
    /// </summary>
    public class ServerService : IServerService
    {
        public string UserName { get; set; }
        public string UserPwd { get; set; }
        public string RemoteUrl { get; set; }

        /// <summary>
        /// 打开后台网址
        /// </summary>
        public void GotoServer()
        {
            if (!string.IsNullOrEmpty(RemoteUrl))
                Process.Start(RemoteUrl);
        }

        /// <summary>
        /// 写入配置项，没有时新增
        /// </summary>
        public void UpdateAppConfig(string newKey, string newValue)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // The indexer gives null for a missing key, so the key is added instead of set.
            if (config.AppSettings.Settings[newKey] == null)
                config.AppSettings.Settings.Add(newKey, newValue);
            else
                config.AppSettings.Settings[newKey].Value = newValue;
            config.Save(ConfigurationSaveMode.Modified);
            // Without this refresh, ConfigurationManager.AppSettings keeps the values cached from
            // start-up, and GetAppConfig would return the old value.
            ConfigurationManager.RefreshSection("appSettings");
        }

        /// <summary>
        /// 读取配置项，没有时为null
        /// </summary>
        public string GetAppConfig(string strKey)
        {
            return ConfigurationManager.AppSettings[strKey];
        }
    }
}
