namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 获取商品品牌树请求实体
    /// </summary>
    public class GetProductBrandTreeRequestModel
    {
        /// <summary>
        /// 是否含有全部选项
        /// </summary>
        /// <value><c>true</c> if with all; otherwise, <c>false</c>.</value>
        public bool WithAll { get; set; }
        /// <summary>
        /// 关键字类型
        /// </summary>
        /// <value>The keyword type.</value>
        public long? KeywordType { get; set; }
    }
}
