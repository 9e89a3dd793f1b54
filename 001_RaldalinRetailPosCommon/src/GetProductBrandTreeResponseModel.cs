using System.Collections.Generic;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 商品品牌树
    /// </summary>
    public class GetProductBrandTreeResponseModel : BaseModel
    {

        /// <summary>
        /// 品牌名称
        /// </summary>
        public string brandName { get; set; }
        /// <summary>
        /// 名称简拼
        /// </summary>
        public string jianPin { get; set; }
        /// <summary>
        /// 商品数量
        /// </summary>
        public string productNum { get; set; }
        /// <summary>
        /// 所属运营公司 01开头
        /// </summary>
        public string kid { get; set; }
        /// <summary>
        /// 企业Id
        /// </summary>
        public string companyId { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public string createTime { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        public string createUid { get; set; }
        /// <summary>
        /// 修改时间
        /// </summary>
        public string updateTime { get; set; }
        /// <summary>
        /// 更新人
        /// </summary>
        public string updateUid { get; set; }
        /// <summary>
        /// Id/主键
        /// </summary>
        public string id { get; set; }
        /// <summary>
        /// 子级品牌
        /// </summary>
        public List<GetProductBrandTreeResponseModel> Children { get; set; }

    }
}
