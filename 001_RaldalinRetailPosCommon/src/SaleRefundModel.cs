using System.Collections.Generic;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 销售订单退款请求
    /// </summary>
    public class SaleRefundModel
    {
        /// <summary>
        /// 订单类型
        /// </summary>
        public EPaymentOrderType OrderType { get; set; }

        /// <summary>
        /// 订单id
        /// </summary>
        public long OrderId { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderNo { get; set; }

        /// <summary>
        /// 退款金额
        /// </summary>
        public decimal RefundAmount { get; set; }

        /// <summary>
        /// 运费
        /// </summary>
        public decimal DeliveryAmont { get; set; }

        /// <summary>
        /// 退运费
        /// </summary>
        public decimal RefundDeliveryAmont { get; set; }

        /// <summary>
        /// 是否退运费
        /// </summary>
        public bool isRefundDeliveryAmont { get; set; }

        /// <summary>
        /// 是否只计算（不退款）
        /// </summary>
        public bool IsCalculation { get; set; }

        /// <summary>
        /// 退款方式
        /// </summary>
        public EOrderRefundType RefundType { get; set; }

        /// <summary>
        /// 退货商品
        /// </summary>
        public List<OrderRefundDetailsDto> RefundProducts { get; set; }
    }
}
