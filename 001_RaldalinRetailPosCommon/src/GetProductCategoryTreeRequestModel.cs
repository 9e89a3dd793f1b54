namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// Category tree request. A null ParentId or StoreId leaves that filter unset.
    /// </summary>
    public class GetProductCategoryTreeRequestModel
    {
        /// <summary>
        /// Parent node to expand; null asks for the top level.
        /// </summary>
        public long? ParentId { get; set; }
        /// <summary>
        /// 门店Id
        /// </summary>
        public long? StoreId { get; set; }
        /// <summary>
        /// 选项是否中有全部
        /// </summary>
        /// <value><c>true</c> if with all; otherwise, <c>false</c>.</value>
        public bool WithAll { get; set; }
        /// <summary>
        /// 节点统计是否返回商品数量
        /// </summary>
        /// <value><c>true</c> if with product count; otherwise, <c>false</c>.</value>
        public bool WithProductCount { get; set; }
        /// <summary>
        /// 密钥
        /// </summary>
        /// <value>The secret.</value>
        public string Secret { get; set; }
    }
}
