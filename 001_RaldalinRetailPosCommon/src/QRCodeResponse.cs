namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// Invoice QR-code request. AmountWithoutTax and SumAmount are the totals before and after tax
    /// over Items.
    /// </summary>
    public class QRCodeRequest
    {
        /// <summary>
        /// 品牌店ID
        /// </summary>
        public long MID { get; set; }
        /// <summary>
        /// 电子发票ID
        /// </summary>
        public long SignatureInfoId { get; set; }
        /// <summary>
        /// 单据号
        /// </summary>
        public string OrderId { get; set; }
        /// <summary>
        /// 交易金额
        /// </summary>
        public decimal AmountWithoutTax { get; set; }
        /// <summary>
        /// 含税总金额
        /// </summary>
        public decimal SumAmount { get; set; }

        /// <summary>
        /// One entry per invoiced line.
        /// </summary>
        public System.Collections.Generic.List<Item> Items { get; set; }
    }

    /// <summary>
    /// Invoice line. SumAmount should equal Amount plus TaxAmount, for example 100.00 + 13.00 =
    /// 113.00.
    /// </summary>
    public class Item
    {
        /// <summary>
        /// Product name as printed.
        /// </summary>
        public string GoodName { get; set; }
        /// <summary>
        /// Specification text as printed.
        /// </summary>
        public string Specification { get; set; }
        /// <summary>
        /// Unit price for one unit of GoodNum.
        /// </summary>
        public decimal UnitPrice { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public string Pickle { get; set; }
        /// <summary>
        /// 税率
        /// </summary>
        public decimal TaxRate { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public int GoodNum { get; set; }
        /// <summary>
        /// 不含税金额
        /// </summary>
        public decimal Amount { get; set; }
        /// <summary>
        /// 税额
        /// </summary>
        public decimal TaxAmount { get; set; }
        /// <summary>
        /// 含税金额
        /// </summary>
        public decimal SumAmount { get; set; }
    }
    /// <summary>
    /// QR code returned both as base64 image data and as a link.
    /// </summary>
    public class QRCodeResponse
    {
        /// <summary>
        /// 开票员号
        /// </summary>
        public string InvoiceOrgNumber { get; set; }
        /// <summary>
        /// 二维码数据
        /// </summary>
        public string QrcodeBase64 { get; set; }
        /// <summary>
        /// 二维码连接
        /// </summary>
        public string Url { get; set; }
    }
}
