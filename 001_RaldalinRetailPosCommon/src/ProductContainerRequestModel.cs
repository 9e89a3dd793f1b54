namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 创建销售货位请求实体
    /// </summary>
    public class CreateContainerRequestModel : BaseModel
    {
        /// <summary>
        /// 门店编号
        /// </summary>
        public long StoreId { get; set; }
        /// <summary>
        /// 销售货位号
        /// </summary>
        public string ContainerNo { get; set; }
        /// <summary>
        /// 商品数量
        /// </summary>
        public int ProductNum { get; set; }
    }
    /// <summary>
    /// 销售货位搜索请求实体
    /// </summary>
    public class FindAnyAllRequestModel : BaseRequestModel
    {
        /// <summary>
        /// 门店编号
        /// </summary>
        public long StoreId { get; set; }
        /// <summary>
        /// 销售货位号
        /// </summary>
        public string ProductContainerNo { get; set; }
    }
}
