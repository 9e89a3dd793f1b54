namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 分页获取销售商品列表请求实体
    /// </summary>
    public class GetSalePageListRequestModel : BaseRequestModel
    {
        /// <summary>
        /// 门店编号
        /// </summary>
        public long StoreId { get; set; }
        /// <summary>
        /// 商品一级分类
        /// </summary>
        public long ProductCategoryId { get; set; }
        /// <summary>
        /// 商品类型
        /// </summary>
        public EProductType? ProductType { get; set; }

    }
}
