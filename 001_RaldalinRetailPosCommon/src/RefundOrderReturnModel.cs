namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 退款返回结果
    /// </summary>
    public class RefundOrderReturnModel
    {
        /// <summary>
        /// 退货单id
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 订单id
        /// </summary>
        public long OrderId { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public EOrderState State { get; set; }

        /// <summary>
        /// 退货数量
        /// </summary>
        public decimal ProductNum { get; set; }

        /// <summary>
        /// 退款金额
        /// </summary>
        public decimal ReturnAmount { get; set; }

        /// <summary>
        /// 备注（失败原因）
        /// </summary>
        public string Remark { get; set; }
    }
}
