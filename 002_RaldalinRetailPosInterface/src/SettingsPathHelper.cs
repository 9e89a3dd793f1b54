using System;
using System.IO;
using System.Security.AccessControl;

namespace Raldalin.RetailPos.Interface
{
    public static class SettingsPathHelper
    {
        private const string SystemSettingFileName = "System.Config";
        private const string PrinterSettingFileName = "Printer.Config";
        private const string KeyboardSettingFileName = "Keyboard.Config";
        private const string SerialSettingFileName = "Serial.Config";
        private const string KeyboardHookSettingFileName = "KeyboardHook.Config";
        private const string ExtraSettingFileName = "Extra.Config";
        private const string VoiceSettingFileName = "Voice.Config";

        /// <summary>
        /// Called with no arguments, this overload is chosen over the bool one, because C# prefers
        /// a candidate that needs no default arguments. It targets Settings under the base
        /// directory.
        /// </summary>
        public static string GetOrCreateSettingsPath()
        {
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Settings");
            if (!Directory.Exists(path))
            {
                // The access rule applies only when the folder is created here, and an existing
                // folder keeps its permissions.
                DirectorySecurity ds = new DirectorySecurity();
                ds.AddAccessRule(new FileSystemAccessRule(string.Format("{0}\\{1}", Environment.UserDomainName, Environment.UserName),
                    FileSystemRights.FullControl, AccessControlType.Allow));

                Directory.CreateDirectory(path,ds);
            }
            return path;
        }

        /// <summary>
        /// 获取配置文件路径
        /// </summary>
        /// <param name="configFileType">配置文件类型枚举</param>
        /// <returns></returns>
        public static string GetConfigFilePath(ConfigFileType configFileType)
        {
            // Uses independent ifs over the enum. A value outside System..Voice, such as
            // default(ConfigFileType), which is 0, matches none and returns an empty string. For
            // Printer the result is <BaseDirectory>\Settings\Printer.Config, and the Settings
            // folder is created if needed.
            string path = "";
            if (configFileType == ConfigFileType.System)
            {
                path = Path.Combine(GetOrCreateSettingsPath(), SystemSettingFileName);
            }
            if (configFileType == ConfigFileType.Printer)
            {
                path = Path.Combine(GetOrCreateSettingsPath(), PrinterSettingFileName);
            }
            if (configFileType == ConfigFileType.Keyboard)
            {
                path = Path.Combine(GetOrCreateSettingsPath(), KeyboardSettingFileName);
            }
            if (configFileType == ConfigFileType.Serial)
            {
                path = Path.Combine(GetOrCreateSettingsPath(), SerialSettingFileName);
            }
            if (configFileType == ConfigFileType.KeyboardHook)
            {
                path = Path.Combine(GetOrCreateSettingsPath(), KeyboardHookSettingFileName);
            }
            if (configFileType == ConfigFileType.Extra)
            {
                path = Path.Combine(GetOrCreateSettingsPath(), ExtraSettingFileName);
            }
            if (configFileType == ConfigFileType.Voice)
            {
                path = Path.Combine(GetOrCreateSettingsPath(), VoiceSettingFileName);
            }
            return path;

        }

        /// <summary>
        /// 获取下载更新路径
        /// </summary>
        /// <returns></returns>
        public static string GetOrCreateUpdatePath()
        {
            // Resolved against the current working directory, not the base directory, so the
            // result moves if the process starts elsewhere. For example, a working directory of
            // C:\Pos\App gives C:\Pos\UpdateFiles.
            var path = Path.Combine(new DirectoryInfo("../").FullName, "UpdateFiles");
            if (!Directory.Exists(path))
            {
                DirectorySecurity ds = new DirectorySecurity();
                ds.AddAccessRule(new FileSystemAccessRule(string.Format("{0}\\{1}", Environment.UserDomainName, Environment.UserName),
                    FileSystemRights.FullControl, AccessControlType.Allow));

                Directory.CreateDirectory(path, ds);

                // Only when the folder is created, this also passes the path, the account name and
                // "FullControl" to FileHelper.addpathPower, on top of the ACL given to
                // CreateDirectory.
                FileHelper.addpathPower(path,string.Format("{0}\\{1}", Environment.UserDomainName, Environment.UserName),"FullControl");

            }
            return path;
        }

        /// <summary>
        /// 获取并创建设置文件路径
        /// </summary>
        /// <returns></returns>
        public static string GetOrCreateSettingsPath(bool state=false)
        {
            // This overload resolves POSClient/Settings inside the parent of the working
            // directory, which is a different folder from the one GetConfigFilePath uses.
            var path = Path.Combine(new DirectoryInfo("../").FullName, "POSClient/Settings");
            if (!Directory.Exists(path))
            {
                DirectorySecurity ds = new DirectorySecurity();
                ds.AddAccessRule(new FileSystemAccessRule(string.Format("{0}\\{1}", Environment.UserDomainName, Environment.UserName),
                    FileSystemRights.FullControl, AccessControlType.Allow));
                Directory.CreateDirectory(path, ds);
            }
            return path;
        }

        /// <summary>
        /// 获取并创建更新文件路径
        /// </summary>
        /// <returns></returns>
        public static string GetOrCreateUpdatesPath()
        {
            // Same folder as GetOrCreateUpdatePath, but creation sets only the directory ACL,
            // without the FileHelper call.
            var path = Path.Combine(new DirectoryInfo("../").FullName, "UpdateFiles");
            if (!Directory.Exists(path))
            {
                DirectorySecurity ds = new DirectorySecurity();
                ds.AddAccessRule(new FileSystemAccessRule(string.Format("{0}\\{1}", Environment.UserDomainName, Environment.UserName),
                    FileSystemRights.FullControl, AccessControlType.Allow));
                Directory.CreateDirectory(path, ds);
            }
            return path;
        }

        /// <summary>
        /// 创建空日志文件
        /// </summary>
        public static void CreateTempFile()
        {
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "temp.txt");
            if (!File.Exists(path))
            {
                // File.Create returns an open stream, and disposing it at once leaves an empty
                // file with no handle held open.
                File.Create(path).Dispose();
            }
        }

        public enum ConfigFileType
        {
            System = 1,
            Printer = 2,
            Keyboard = 3,
            Serial = 4,
            KeyboardHook = 5,
            Extra = 6,
            Voice = 7,
        }
    }
}
