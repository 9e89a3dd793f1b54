namespace Raldalin.RetailPos.Common.Response
{
    /// <summary>
    /// One product category, which can be a node in a tree. grade is the level, and parentId links
    /// the node to its parent.
    /// </summary>
    public class CategoryDataResponseModel
    {
        /// <summary>
        /// 门店ID
        /// </summary>
        public string storeId { get; set; }
        /// <summary>
        /// 层级
        /// </summary>
        public string grade { get; set; }
        /// <summary>
        /// 父级ID
        /// </summary>
        public string parentId { get; set; }
        /// <summary>
        /// 分类名称
        /// </summary>
        public string categoryName { get; set; }
        /// <summary>
        /// 分类全路径
        /// </summary>
        public string pathCategoryName { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string remark { get; set; }
        /// <summary>
        /// 商品数量
        /// </summary>
        public string productCount { get; set; }
        /// <summary>
        /// 排序
        /// </summary>
        public int sort { get; set; }
        /// <summary>
        /// Tells whether the node has child categories.
        /// </summary>
        public bool hasChildren { get; set; }
        /// <summary>
        /// Child nodes are left untyped. No shown code parses them.
        /// </summary>
        public object children { get; set; }
        /// <summary>
        /// 公司ID
        /// </summary>
        public string companyId { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public string createTime { get; set; }
        /// <summary>
        /// 创建人Uid
        /// </summary>
        public string createUid { get; set; }
        /// <summary>
        /// 更新时间
        /// </summary>
        public string updateTime { get; set; }
        /// <summary>
        /// 更新人Uid
        /// </summary>
        public string updateUid { get; set; }

        /// <summary>
        /// Category id. Child nodes refer to it through parentId.
        /// </summary>
        public string id { get; set; }




    }
}
