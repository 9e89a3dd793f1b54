namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 退款明细查询请求
    /// </summary>
    public class RefundPaymentInfoModel
    {
        /// <summary>
        /// 订单类型
        /// </summary>
        public EPaymentOrderType OrderType { get; set; }

        /// <summary>
        /// 来源单号
        /// </summary>
        public string SourceNo { get; set; }

        /// <summary>
        /// 来源单据id
        /// </summary>
        public long SourceId { get; set; }

        /// <summary>
        /// 退款金额
        /// </summary>
        public decimal RefundAmount { get; set; }

        /// <summary>
        /// 退款方式
        /// </summary>
        public EOrderRefundType RefundType { get; set; }
    }
}
