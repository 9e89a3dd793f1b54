namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 支付单信息
    /// </summary>
    public class PaymentInfoModel
    {
        /// <summary>
        /// 支付单id
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 支付单号
        /// </summary>
        public string PaymentNo { get; set; }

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
        /// 交易状态
        /// </summary>
        public ETradeState TradeState { get; set; }

        /// <summary>
        /// 备注（失败原因）
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 来源单据id
        /// </summary>
        public long SourceId { get; set; }

        /// <summary>
        /// 交易信息
        /// </summary>
        public CrmTradeModel CrmTrade { get; set; }

        /// <summary>
        /// 支付后的销售订单
        /// </summary>
        public SaleOrderInfoModel SaleOrder { get; set; }

        /// <summary>
        /// 支付后的充值订单
        /// </summary>
        public RechargeOrderModel RechargeOrder { get; set; }
    }
}
