using System;
using System.Runtime.CompilerServices;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// Facts about this machine used to identify the till.
    /// </summary>
    public static class SystemInfo
    {
        /// <summary>
        /// 获取CPU序列号
        /// On Windows the ProcessorId of the first processor from WMI (Win32_Processor). Where WMI
        /// gives nothing (no Windows, or the query fails) the machine name stands in, so the
        /// result is still the same on every call on this machine.
        /// </summary>
        public static string GetCpuID()
        {
            string cpuId = null;
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                try
                {
                    cpuId = GetProcessorIdFromWmi();
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex);
                }
            }
            return string.IsNullOrWhiteSpace(cpuId) ? Environment.MachineName : cpuId.Trim();
        }

        /// <summary>
        /// Kept apart so that System.Management is only loaded where it is used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetProcessorIdFromWmi()
        {
            using (var searcher = new System.Management.ManagementObjectSearcher("SELECT ProcessorId FROM Win32_Processor"))
            using (var processors = searcher.Get())
            {
                foreach (System.Management.ManagementBaseObject processor in processors)
                {
                    var id = processor["ProcessorId"];
                    if (id != null) return id.ToString();
                }
            }
            return null;
        }
    }
}
