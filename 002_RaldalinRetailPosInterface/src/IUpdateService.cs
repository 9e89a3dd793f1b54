/*
 * Defines the update-check contract. CheckIsNeedUpdate returns nothing, and it sits beside
 * settable update flags and info and read-only IsUpdate and CurrentVersion.
 */
using Raldalin.RetailPos.Common.Xml;
using System;

namespace Raldalin.RetailPos.Interface {
  public interface IUpdateService {
    bool IsUpdate { get; }

    bool IsNeedToUpdate { get; set; }

    bool IsForceToUpdate { get; set; }

    string UpdateFileName { get; set; }


    void CheckIsNeedUpdate();
    XmlUpdateInfo UpdateInfo { get; set; }
    Version LatestVersion { get; set; }

    Version CurrentVersion { get; }
  }
}
