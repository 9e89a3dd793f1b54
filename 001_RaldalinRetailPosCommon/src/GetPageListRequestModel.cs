namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 获取商品分页列表请求实体
    /// </summary>
    public class GetPageListRequestModel : BaseRequestModel
    {
        /// <summary>
        /// 门店编号
        /// </summary>
        public long? StoreId { get; set; }
        /// <summary>
        /// 商品类型
        /// </summary>
        public int? ProductType { get; set; }
        /// <summary>
        /// 商品一级分类-逗号分割
        /// </summary>
        public string ProductCategoryId { get; set; }
        /// <summary>
        /// 商品品牌
        /// </summary>
        public string BrandId { get; set; }
        /// <summary>
        /// 商品售价范围开始
        /// </summary>
        public double? StartSysPrice { get; set; }
        /// <summary>
        /// 商品售价范围结束
        /// </summary>
        public double? EndSysPrice { get; set; }
        /// <summary>
        /// 商品状态
        /// </summary>
        public bool? ProductState { get; set; }
    }
}
