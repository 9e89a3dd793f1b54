using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// Sends raw bytes (ESC/POS commands such as the cash drawer pulse) straight to a Windows
    /// print queue through the spooler, bypassing the printer driver's rendering.
    /// </summary>
    public static class PrinterHelper
    {
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private class DOCINFO
        {
            [MarshalAs(UnmanagedType.LPWStr)] public string pDocName;
            [MarshalAs(UnmanagedType.LPWStr)] public string pOutputFile;
            [MarshalAs(UnmanagedType.LPWStr)] public string pDataType;
        }

        [DllImport("winspool.drv", EntryPoint = "OpenPrinterW", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool OpenPrinter(string printerName, out IntPtr printer, IntPtr defaults);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool ClosePrinter(IntPtr printer);

        [DllImport("winspool.drv", EntryPoint = "StartDocPrinterW", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern int StartDocPrinter(IntPtr printer, int level, [In] DOCINFO docInfo);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool EndDocPrinter(IntPtr printer);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool StartPagePrinter(IntPtr printer);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool EndPagePrinter(IntPtr printer);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool WritePrinter(IntPtr printer, byte[] bytes, int count, out int written);

        /// <summary>
        /// 发送原始数据到打印机
        /// Writes the bytes as one RAW document to the named queue. A missing or empty printer
        /// name, an unknown queue or a spooler error throws (Win32Exception with the spooler's
        /// message), so a caller can tell the user to check the printer settings. Only on Windows:
        /// elsewhere it throws PlatformNotSupportedException.
        /// </summary>
        public static void SendBytesToPrinter(string printerName, byte[] bytes)
        {
            if (string.IsNullOrWhiteSpace(printerName)) throw new ArgumentException("未设置打印机名称", "printerName");
            if (bytes == null || bytes.Length == 0) return;
            if (Environment.OSVersion.Platform != PlatformID.Win32NT) throw new PlatformNotSupportedException("打印只支持Windows");

            IntPtr printer;
            if (!OpenPrinter(printerName.Normalize(), out printer, IntPtr.Zero)) throw new Win32Exception(Marshal.GetLastWin32Error());
            try
            {
                var docInfo = new DOCINFO { pDocName = "RALDALIN POS RAW Document", pDataType = "RAW" };
                if (StartDocPrinter(printer, 1, docInfo) == 0) throw new Win32Exception(Marshal.GetLastWin32Error());
                try
                {
                    if (!StartPagePrinter(printer)) throw new Win32Exception(Marshal.GetLastWin32Error());
                    int written;
                    bool ok = WritePrinter(printer, bytes, bytes.Length, out written);
                    int error = Marshal.GetLastWin32Error();
                    EndPagePrinter(printer);
                    if (!ok) throw new Win32Exception(error);
                    if (written != bytes.Length) throw new Win32Exception(string.Format("打印机只接收了 {0}/{1} 字节", written, bytes.Length));
                }
                finally
                {
                    EndDocPrinter(printer);
                }
            }
            finally
            {
                ClosePrinter(printer);
            }
        }
    }
}
