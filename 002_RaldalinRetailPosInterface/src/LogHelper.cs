/*
 * Writes debug messages and errors through two named log4net loggers, configured from Log.config
 * in the application's base folder.
 */
using log4net;
using log4net.Repository;
using log4net.Config;
using log4net.Repository.Hierarchy;
using System;
using System.IO;

namespace Raldalin.RetailPos.Interface
{
	public class LogHelper
	{
		private static readonly ILog _errLog;
		private static readonly ILog _infoLog;
		/// <summary>
		/// The static constructor runs before the first logging call, so the configuration is
		/// always loaded before either logger is fetched.
		/// </summary>
		static LogHelper()
		{
			string logconfigpath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log.config");
			XmlConfigurator.Configure(new FileInfo(logconfigpath));
			_errLog = LogManager.GetLogger("IPTERR");
			_infoLog = LogManager.GetLogger("IPTDEBUG");
		}

		public static void Log(string message)
		{
			_infoLog.Debug(message);
		}

		public static void LogError(Exception ex)
		{
			_errLog.Error("ERROR", ex);
		}
		public static void LogError(string message)
		{
			_errLog.Error(message);
		}
	}
}
