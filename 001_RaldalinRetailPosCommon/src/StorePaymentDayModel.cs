namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 销售单统计报表
    /// </summary>
    public class StorePaymentDayModel
    {

        /// <summary>
        /// 时间
        /// </summary>
        public string dayTime { get; set; }
        /// <summary>
        /// 运营公司id
        /// </summary>
        public long companyId { get; set; }
        /// <summary>
        /// 门店id
        /// </summary>
        public long storeId { get; set; }
        /// <summary>
        /// 门店名称
        /// </summary>
        public string storeName { get; set; }
        /// <summary>
        /// id
        /// </summary>
        public long baseId { get; set; }
        /// <summary>
        /// 付款方式id
        /// </summary>
        public long payWayId { get; set; }
        /// <summary>
        /// 付款方式名称
        /// </summary>
        public string payWayName { get; set; }
        /// <summary>
        /// 付款方式比例
        /// </summary>
        public decimal rate { get; set; }
        /// <summary>
        /// 付款方式手续费
        /// </summary>
        public decimal fee { get; set; }
        /// <summary>
        /// 付款方式实际支付单数
        /// </summary>
        public long realityNum { get; set; }
        /// <summary>
        /// 付款方式实际支付金额
        /// </summary>
        public decimal realityAmount { get; set; }
        /// <summary>
        /// 付款退款方式单数
        /// </summary>
        public long refundNum { get; set; }
        /// <summary>
        /// 付款退款方式金额
        /// </summary>
        public decimal refundAmount { get; set; }
        public long id { get; set; }
    }
}
