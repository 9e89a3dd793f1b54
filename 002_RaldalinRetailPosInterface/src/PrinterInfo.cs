using System;
using System.Collections.Generic;
using System.Linq;
using System.Printing;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// The print queues of this machine: local printers and printer connections, as Windows'
    /// printer list shows them.
    /// </summary>
    public static class PrinterInfo
    {
        private static readonly EnumeratedPrintQueueTypes[] QueueTypes =
        {
            EnumeratedPrintQueueTypes.Local,
            EnumeratedPrintQueueTypes.Connections,
        };

        /// <summary>
        /// 获取打印机名称列表：the full names of the installed queues, sorted, as
        /// FindPrinterByName takes them back.
        /// </summary>
        public static List<string> GetPrinterNames()
        {
            using (var server = new LocalPrintServer())
            {
                return server.GetPrintQueues(QueueTypes)
                    .Select(q => q.FullName)
                    .Distinct(StringComparer.OrdinalIgnoreCase)
                    .OrderBy(n => n, StringComparer.OrdinalIgnoreCase)
                    .ToList();
            }
        }

        /// <summary>
        /// 根据名称查找打印机：the queue whose full name (or short name) equals printerName,
        /// ignoring case; null when there is none or the name is empty. The queue stays usable
        /// after the call (it is not disposed here).
        /// </summary>
        public static PrintQueue FindPrinterByName(string printerName)
        {
            if (string.IsNullOrWhiteSpace(printerName)) return null;

            var server = new LocalPrintServer();
            PrintQueue found = null;
            foreach (PrintQueue queue in server.GetPrintQueues(QueueTypes))
            {
                if (found == null
                    && (string.Equals(queue.FullName, printerName, StringComparison.OrdinalIgnoreCase)
                        || string.Equals(queue.Name, printerName, StringComparison.OrdinalIgnoreCase)))
                {
                    found = queue;
                }
                else
                {
                    queue.Dispose();
                }
            }
            return found;
        }
    }
}
