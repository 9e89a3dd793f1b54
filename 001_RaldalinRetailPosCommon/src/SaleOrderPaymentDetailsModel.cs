namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 销售订单支付明细
    /// </summary>
    public class SaleOrderPaymentDetailsModel
    {
        /// <summary>
        /// 支付方式id
        /// </summary>
        public long BaseId { get; set; }

        /// <summary>
        /// 支付方式名称
        /// </summary>
        public string PayWayName { get; set; }

        /// <summary>
        /// 支付金额
        /// </summary>
        public decimal PaymentAmount { get; set; }

        /// <summary>
        /// 支付状态
        /// </summary>
        public EPaymentState State { get; set; }

        /// <summary>
        /// 支付状态名称
        /// </summary>
        public string StateName { get; set; }
    }
}
