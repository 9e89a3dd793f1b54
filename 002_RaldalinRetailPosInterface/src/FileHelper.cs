using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// File system helpers.
    /// </summary>
    public static class FileHelper
    {
        /// <summary>
        /// 为文件夹添加用户权限
        /// Grants userName the named right (a FileSystemRights name such as "FullControl",
        /// "Modify", "ReadAndExecute", "Read" or "Write") on the folder, inherited by the files and
        /// folders below it. "Everyone" is resolved through its well-known SID, so it also works
        /// on Windows in other languages. Folder rights are a Windows matter: elsewhere the call
        /// does nothing. An unknown right name throws ArgumentException.
        /// </summary>
        public static void addpathPower(string pathname, string userName, string power)
        {
            var rights = (FileSystemRights)Enum.Parse(typeof(FileSystemRights), power, true);
            if (Environment.OSVersion.Platform != PlatformID.Win32NT) return;

            var directory = new DirectoryInfo(pathname);
            if ((directory.Attributes & FileAttributes.ReadOnly) != 0)
            {
                directory.Attributes &= ~FileAttributes.ReadOnly;
            }

            IdentityReference identity = string.Equals(userName, "Everyone", StringComparison.OrdinalIgnoreCase)
                ? (IdentityReference)new SecurityIdentifier(WellKnownSidType.WorldSid, null)
                : new NTAccount(userName);

            DirectorySecurity security = directory.GetAccessControl();
            security.AddAccessRule(new FileSystemAccessRule(identity, rights,
                InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                PropagationFlags.None, AccessControlType.Allow));
            directory.SetAccessControl(security);
        }
    }
}
