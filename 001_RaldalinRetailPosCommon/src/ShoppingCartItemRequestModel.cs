using System;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 购物车商品（下单商品明细）
    /// </summary>
    public class ShoppingCartItemRequestModel
    {
        /// <summary>
        /// 排序
        /// </summary>
        public int Sort { get; set; }

        /// <summary>
        /// 订单商品类型
        /// </summary>
        public EOrderProductType ProductType { get; set; }

        /// <summary>
        /// 促销活动id
        /// </summary>
        public long? PromotionId { get; set; }

        /// <summary>
        /// 商品skuId
        /// </summary>
        public long ProductSkuId { get; set; }

        /// <summary>
        /// 条码
        /// </summary>
        public string BarCode { get; set; }

        /// <summary>
        /// 改价后单价
        /// </summary>
        public decimal? ChangePrice { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal Num { get; set; }

        /// <summary>
        /// 批次号
        /// </summary>
        public string BatchNo { get; set; }

        /// <summary>
        /// 生产日期
        /// </summary>
        public DateTime? ProductionDate { get; set; }

        /// <summary>
        /// 到期日期
        /// </summary>
        public DateTime? ExpiryDate { get; set; }

        /// <summary>
        /// 是否来自改价/改数量（为true时数量直接替换）
        /// </summary>
        public bool IsFromChange { get; set; }
    }
}
