/*
 * Decides whether the running application should update by comparing its own product version with
 * the version published in a remote Update.xml. The constructor runs the check immediately, so a
 * new instance already holds the fetched info, the latest version and the flags. Calling
 * CheckIsNeedUpdate again reloads the XML and recomputes them.
 */
using Raldalin.RetailPos.Common.Xml;
using System;
using System.Diagnostics;
using System.Reflection;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// 更新服务
    /// </summary>
    public class UpdateService : IUpdateService
    {
        /// <summary>
        /// 标记是否可以进行版本升级
        /// </summary>
        public bool IsUpdate { get; } = true;

        /// <summary>
        /// 是否需要版本更新
        /// </summary>
        public bool IsNeedToUpdate { get; set; } = false;

        /// <summary>
        /// 构造函数
        /// </summary>
        public UpdateService()
        {
            CheckIsNeedUpdate();
        }

        /// <summary>
        /// 是否强制版本更新,只有当版本确实有更新的时候，这个标记才会被调用
        /// </summary>
        public bool IsForceToUpdate { get; set; }

        /// <summary>
        /// 更新的文件名
        /// </summary>
        public string UpdateFileName { get; set; }

        /// <summary>
        /// 更新信息
        /// </summary>
        public XmlUpdateInfo UpdateInfo { get; set; }

        /// <summary>
        /// 最新版本
        /// </summary>
        public Version LatestVersion { get; set; }
        /// <summary>
        /// 当前版本
        /// </summary>
        public Version CurrentVersion
        {
            get
            {
                return new Version(FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location).ProductVersion);
            }
        }

        /// <summary>
        /// 检查服务器更新信息
        /// </summary>
        public void CheckIsNeedUpdate()
        {
            string updateUrl = PathHelper.RemoteUpdateFolder + "Update.xml";
            UpdateInfo = XmlHelper.LoadFileToModel<XmlUpdateInfo>(updateUrl);
            if (UpdateInfo == null)
            {
                IsNeedToUpdate = false;
                // With no update info, the latest version equals the current one, so a comparison
                // shows no gap.
                LatestVersion = CurrentVersion;
                IsForceToUpdate = false;

            }
            else
            {
                UpdateFileName = UpdateInfo.UpdateFileName;
                LatestVersion = Version.Parse(UpdateInfo.AppVersion);
                if (!string.IsNullOrEmpty(UpdateInfo.UpdateTime))
                {
                    try
                    {
                        DateTime updateTime = Convert.ToDateTime(UpdateInfo.UpdateTime);
                        if (updateTime > DateTime.Now)
                        {
                            // The scheduled time has not arrived yet. Returning here skips the
                            // flags, so they keep their earlier values, which are both false on
                            // the constructor's call.
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A malformed time is logged and ignored, so the update counts as already
                        // due.
                        LogHelper.LogError(ex);
                    }
                }
                // For example, "2.1.0" against a current 2.0.5 gives true, while equal versions
                // give false.
                IsNeedToUpdate = Version.Parse(UpdateInfo.AppVersion) > CurrentVersion;
                IsForceToUpdate = UpdateInfo.IsForceToUpdate;
            }
        }
    }
}
