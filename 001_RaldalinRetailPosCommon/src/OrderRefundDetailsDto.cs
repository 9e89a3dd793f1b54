namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 退货商品明细
    /// </summary>
    public class OrderRefundDetailsDto
    {
        /// <summary>
        /// 订单明细id
        /// </summary>
        public long OrderDetailsId { get; set; }

        /// <summary>
        /// 商品skuId
        /// </summary>
        public long ProductSkuId { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// sku名称
        /// </summary>
        public string ProductSkuName { get; set; }

        /// <summary>
        /// 退货数量
        /// </summary>
        public decimal ReturnNum { get; set; }

        /// <summary>
        /// 退货单价
        /// </summary>
        public decimal ReturnPrice { get; set; }

        /// <summary>
        /// 退货原因
        /// </summary>
        public string RefundReason { get; set; }

        /// <summary>
        /// 退货备注
        /// </summary>
        public string RefundRemark { get; set; }

        /// <summary>
        /// 退货库存处理方式
        /// </summary>
        public EOrderRefundStockType RefundStockType { get; set; }
    }
}
