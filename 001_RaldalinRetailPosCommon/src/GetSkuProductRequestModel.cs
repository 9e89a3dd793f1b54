namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 获取商品详情请求实体
    /// </summary>
    public class GetSkuProductRequestModel
    {
        /// <summary>
        /// 关键词
        /// </summary>
        public string Keyword { get; set; }
        /// <summary>
        /// 门店编号
        /// </summary>
        public long? StoreId { get; set; }
        /// <summary>
        /// 会员等级
        /// </summary>
        public long? MemberLevelId { get; set; }
        /// <summary>
        /// 供应商编号
        /// </summary> 
        public long? SupplierId { get; set; }
        /// <summary>
        /// 商品类型
        /// </summary>
        public EProductType? ProductType { get; set; }
        /// <summary>
        /// SKU商品编号
        /// </summary>
        public long? ProductSkuId { get; set; }
        /// <summary>
        /// 商品基本编号
        /// </summary>
        public long? ProductId { get; set; }
        /// <summary>
        /// 是否需要包含一级分类Id信息
        /// </summary>
        public bool WithFirstCategoryId { get; set; }
        /// <summary>
        /// 商品状态
        /// </summary>
        public EPutaway? Putaway { get; set; } = EPutaway.Putaway;
    }
}
