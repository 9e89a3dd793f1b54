/*
 * Builds the application's fixed locations: the install folder and executable path, a per-user
 * application data tree with settings and logs folders, and the remote update folder. Static
 * fields initialize in declaration order on first use of the class, so each data folder exists on
 * disk before the next is combined from it. The settings-file properties recompute their paths on
 * every read and do not create the files.
 */
using System;
using System.IO;

namespace Raldalin.RetailPos.Interface
{
	public class PathHelper
	{
		/// <summary>
		/// 远程更新地址：the update server of the system settings (Settings/System.Config)
		/// </summary>
		public static string RemoteUpdateFolder { get { return SettingHelper.Setting.UpdateServer + "fs/pos/Erp/"; } }
		/// <summary>
		/// 应用程序名称
		/// </summary>
		public static string AppName = "收银软件";
		/// <summary>
		/// 应用程序执行文件名
		/// </summary>
		public static string AppExeName = AppName + ".exe";
		/// <summary>
		/// 应用程序的本地目录
		/// </summary>
		public static string AppFolderName = AppDomain.CurrentDomain.BaseDirectory;
		/// <summary>
		/// 应用程序执行文件路径
		/// </summary>
		public static string AppExePath = Path.Combine(AppFolderName, AppExeName);
		/// <summary>
		/// Each of these four initializers creates its folder if missing as a side effect of first
		/// touching the class; their order matters because each later path builds on an earlier
		/// field.
		/// </summary>
		public static string AppdataCompanyFolder = CheckOrCreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "QCTERP"));
		public static string AppdataProductFolder = CheckOrCreateDirectory(Path.Combine(AppdataCompanyFolder, "ErpV4"));
		public static string AppdataSettingFolder = CheckOrCreateDirectory(Path.Combine(AppdataProductFolder, "Settings"));
		public static string AppdataLogsFolder = CheckOrCreateDirectory(Path.Combine(AppdataProductFolder, "Logs"));

		/// <summary>
		/// 检查或创建文件目录
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public static string CheckOrCreateDirectory(string path)
		{
			// Directory.CreateDirectory also creates missing parent folders, and returning the
			// path lets the method be used inside field initializers.
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}
			return path;
		}


		/// <summary>
		/// 获取目录中最新的执行文件
		/// </summary>
		/// <param name="filePath"></param>
		/// <returns></returns>
		public static string GetLatestFileInFolder(string filePath)
		{
			// Only the folder of the given path is searched; the file name part is ignored.
			string directoryPath = Path.GetDirectoryName(filePath);
			DirectoryInfo di = new DirectoryInfo(directoryPath);
			FileInfo[] files = di.GetFiles();

			// A single file is returned whatever its extension.
			if (files.Length == 1)
				return files[0].FullName;

			string retPath = "";
			// The start date lies a century back so the first .exe always qualifies; with >=, a
			// later-listed file of equal creation time replaces an earlier one.
			DateTime retDate = DateTime.Now.AddYears(-100);
			foreach (FileInfo fileInfo in files)
			{
				// The extension match is case-sensitive, so a file ending in .EXE is skipped; when
				// no .exe is found the empty string is returned.
				if (fileInfo.Extension == ".exe")
				{
					DateTime creationDate = fileInfo.CreationTime;
					if (creationDate >= retDate)
					{
						retPath = fileInfo.FullName;
						retDate = creationDate;
					}
				}
			}
			return retPath;
		}

		/// <summary>
		/// 获取应用程序数据文件夹
		/// </summary>
		/// <returns></returns>
		public static string GetOrCreateAppDataPath()
		{
			return AppdataProductFolder;
		}


		/// <summary>
		/// 登录身份缓存路径
		/// </summary>
		public static string PathLoginCache
		{
			get
			{
				return Path.Combine(AppdataSettingFolder, "Cache.Config");
			}
		}

		/// <summary>
		/// 注册信息缓存路径
		/// </summary>
		public static string PathRegInfo
		{
			get
			{
				return Path.Combine(AppdataSettingFolder, "Reg.Config");
			}
		}

		/// <summary>
		/// 语言信息缓存路径
		/// </summary>
		public static string PathLanguageInfo
		{
			get
			{
				return Path.Combine(AppdataSettingFolder, "Language.Config");
			}
		}

		/// <summary>
		/// 快捷键信息缓存路径
		/// </summary>
		public static string PathHotkeyInfo
		{
			get
			{
				return Path.Combine(AppdataSettingFolder, "Hotkey.Config");
			}
		}

		/// <summary>
		/// 客户屏幕信息缓存路径
		/// </summary>
		public static string PathScreenInfo
		{
			get
			{
				return Path.Combine(AppdataSettingFolder, "CustomerScreen.Config");
			}
		}

		/// <summary>
		/// 订单留言缓存路径
		/// </summary>
		public static string PathOrderMemo
		{
			get
			{
				return Path.Combine(AppdataSettingFolder, "OrderMemo.Config");
			}
		}

		/// <summary>
        /// 序列化缓存路径
		/// </summary>
		public static string PathSerial
		{
			get
			{
				return Path.Combine(AppdataSettingFolder, "Serial.Config");
			}
		}

        /// <summary>
        /// 秤缓存路径
        /// </summary>
        public static string PathScale
        {
            get
            {
                return Path.Combine(AppdataSettingFolder, "Scale.Config");
            }
        }
        /// <summary>
        /// 图片缓存路径
        /// </summary>
        public static string AdFolder
		{
			get
			{
				// Unlike the settings files, this folder sits beside the executable and is
				// checked, and created if missing, on each read.
				return CheckOrCreateDirectory(Path.Combine(AppFolderName, "AD"));
			}
		}
	}
}
