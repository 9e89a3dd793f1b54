/*
 * Holds one brand record parsed from JSON; every field is a string, including the product count.
 */
namespace Raldalin.RetailPos.Common.Response
{
    /// <summary>
    /// 品牌实体
    /// </summary>
    public class BrandDataResponseModel
    {
        /// <summary>
        /// 品牌名称
        /// </summary>
        public string brandName { get; set; }
        /// <summary>
        /// 简品
        /// </summary>
        public string jianPin { get; set; }
        /// <summary>
        /// 商品数
        /// </summary>
        public string productNum { get; set; }
        /// <summary>
        /// Bookkeeping fields, all strings, so times and ids are kept as received text and not
        /// parsed into dates or numbers.
        /// </summary>
        public string kid { get; set; }
        public string companyId { get; set; }
        public string createTime { get; set; }
        public string createUid { get; set; }
        public string updateTime { get; set; }
        public string updateUid { get; set; }
        public string id { get; set; }
    }
}
