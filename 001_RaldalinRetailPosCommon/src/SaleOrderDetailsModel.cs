namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 销售订单明细
    /// </summary>
    public class SaleOrderDetailsModel
    {
        /// <summary>
        /// 明细id
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        public int Sort { get; set; }

        /// <summary>
        /// 订单商品类型
        /// </summary>
        public EOrderProductType ProductType { get; set; }

        /// <summary>
        /// 商品skuId
        /// </summary>
        public long ProductSkuId { get; set; }

        /// <summary>
        /// 条码
        /// </summary>
        public string BarCode { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// sku名称
        /// </summary>
        public string ProductSkuName { get; set; }

        /// <summary>
        /// 单位名称
        /// </summary>
        public string UnitName { get; set; }

        /// <summary>
        /// 图片
        /// </summary>
        public string ImageHttpUrl { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal TotalNum { get; set; }

        /// <summary>
        /// 已退数量
        /// </summary>
        public decimal RefundNum { get; set; }

        /// <summary>
        /// 原价
        /// </summary>
        public decimal SysPrice { get; set; }

        /// <summary>
        /// 销售单价
        /// </summary>
        public decimal RetailPrice { get; set; }

        /// <summary>
        /// 优惠金额
        /// </summary>
        public decimal DiscountChangePrice { get; set; }

        /// <summary>
        /// 手工改价金额
        /// </summary>
        public decimal ManuallyChangePrice { get; set; }

        /// <summary>
        /// 小计
        /// </summary>
        public decimal TotalAmount { get; set; }

        /// <summary>
        /// 分摊后单价
        /// </summary>
        public decimal BetweenThePrice { get; set; }

        /// <summary>
        /// 分摊后金额
        /// </summary>
        public decimal BetweenTheDiffAmount { get; set; }

        /// <summary>
        /// 是否允许退货
        /// </summary>
        public bool IsAllowReturn { get; set; }
    }
}
