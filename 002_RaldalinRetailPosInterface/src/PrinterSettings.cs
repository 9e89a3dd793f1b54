using System;
using System.Collections.Generic;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// Printer and receipt-template options. Ticket_Ip, Ticket_Port and MinAmount are kept as text,
    /// and the code that uses them must parse them.
    /// </summary>
    public class PrinterSettings
    {
        /// <summary>
        /// A static field, so one handler list is shared by every instance. OnChanged on any
        /// instance reaches all subscribers.
        /// </summary>
        public static EventHandler PrinterSettingsChanged;
        public bool SalePrinterEnable { get; set; }

        public string SalePrinterName { get; set; }

        public string PrintTemplateFilePath { get; set; }
        /// <summary>
        /// 小票模版
        /// </summary>
        public string OrderPrintTemplateFile { get; set; }
        /// <summary>
        /// 退换货小票模版
        /// </summary>
        public string ChangeAndRefundPrintTemplateFile { get; set; }
        /// <summary>
        /// 充值小票模版
        /// </summary>
        public string RechargeOrderTemplateFile { get; set; }

        /// <summary>
        /// 日交易记录小票模版
        /// </summary>
        public string DateReportTemplateFile { get; set; }

        /// <summary>
        /// 月交易记录小票模版
        /// </summary>
        public string MonthReportTemplateFile { get; set; }

        public string PriceTagTemplateFile { get; set; }

        /// <summary>
        /// Starts null and stays null until assigned.
        /// </summary>
        public Dictionary<string, string> PayTypeDic { get; set; }

        public string BusinessGuid { get; set; }


        /// <summary>
        /// 小票最小打印位数设置
        /// </summary>
        public string MinAmount { get; set; }

        /// <summary>
        /// 票据机IP
        /// </summary>
        public string Ticket_Ip { get; set; }

        /// <summary>
        /// 票据机端口
        /// </summary>
        public string Ticket_Port { get; set; }
        /// <summary>
        /// 是否现金联打印
        /// </summary>
        public bool IsCashPrint { get; set; }

        /// <summary>
        /// 是否银联联打印
        /// </summary>
        public bool IsUnionPrint { get; set; }

        /// <summary>
        /// 是否会员卡联打印
        /// </summary>
        public bool IsCardPrint { get; set; }

        /// <summary>
        /// 是否二维码打印
        /// </summary>
        public bool IsQcodePrint { get; set; }

        /// <summary>
        /// 是否积分打印
        /// </summary>
        public bool IsScorePrint { get; set; }


        /// <summary>
        /// 是否分开打印报表（true：切分开打印 false：合并打印）
        /// </summary>
        public bool IsSplit { get; set; }

        /// <summary>
        /// 商品切分数量
        /// </summary>
        public int ItemQty { get; set; }

        /// <summary>
        /// 小票规格(58无法切纸)
        /// </summary>
        public int PaperSpec { get; set; }

        /// <summary>
        /// 打印机
        /// </summary>
        public void OnChanged()
        {
            // Does nothing when no handler is attached. The instance that changed is passed as
            // sender.
            PrinterSettingsChanged?.Invoke(this, new EventArgs());
        }
    }
}
