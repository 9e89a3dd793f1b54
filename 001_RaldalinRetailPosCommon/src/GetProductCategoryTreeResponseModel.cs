using System.Collections.Generic;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 商品分类树
    /// </summary>
    public class GetProductCategoryTreeResponseModel : BaseModel
    {
        /// <summary>
        /// 门店id
        /// </summary>
        public long StoreId { get; set; }

        /// <summary>
        /// 分类级别
        /// </summary>
        public int Grade { get; set; }
        /// <summary>
        /// 父级分类ID
        /// </summary>
        public long ParentId { get; set; }

        /// <summary>
        /// 顶级分类ID
        /// </summary>
        public long FisrtParentId { get; set; }

        /// <summary>
        /// 分类名称
        /// </summary>
        public string CategoryName { get; set; }
        /// <summary>
        /// 分类名称
        /// </summary>
        public string PathCategoryName { get; set; }

        /// <summary>
        /// 备注
        /// </summary>

        public string Remark { get; set; }

        /// <summary>
        /// 商品数量
        /// </summary>
        public int ProductCount { get; set; }
        /// <summary>
        /// 排序
        /// </summary>
        public int Sort { get; set; }

        /// <summary>
        /// 是否有子级
        /// </summary>
        public bool HasChildren { get; set; }
        /// <summary>
        /// 子级分类
        /// </summary>
        public List<GetProductCategoryTreeResponseModel> Children { get; set; }
    }
}
