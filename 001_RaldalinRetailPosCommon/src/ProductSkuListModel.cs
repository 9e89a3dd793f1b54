namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 条码查询到的商品Sku
    /// </summary>
    public class ProductSkuListModel
    {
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
        /// 条码
        /// </summary>
        public string BarCode { get; set; }

        /// <summary>
        /// 商品类型
        /// </summary>
        public EProductType ProductType { get; set; }

        /// <summary>
        /// 规格类型
        /// </summary>
        public ESkuType SkuType { get; set; }

        /// <summary>
        /// 单位名称
        /// </summary>
        public string UnitName { get; set; }

        /// <summary>
        /// 图片
        /// </summary>
        public string ImageUrl { get; set; }

        /// <summary>
        /// 零售价
        /// </summary>
        public decimal SysPrice { get; set; }

        /// <summary>
        /// 会员价
        /// </summary>
        public decimal MemberPrice { get; set; }
    }
}
