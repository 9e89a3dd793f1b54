namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 请求实体基类
    /// </summary>
    public class BaseRequestModel
    {
        /// <summary>
        /// 页码
        /// </summary>
        public int? Page { get; set; }
        /// <summary>
        /// 单页记录数
        /// </summary>
        public int? PageSize { get; set; } = 10;
        /// <summary>
        /// 记录总数
        /// </summary>
        public int TotalCount { get; set; }
        /// <summary>
        /// 排序
        /// </summary>
        /// <value>The order.</value>
        public string Order { get; set; }
        /// <summary>
        /// 密钥
        /// </summary>
        /// <value>The secret.</value>
        public string Secret { get; set; }
        /// <summary>
        /// 搜索关键字
        /// </summary>
        public string KeyWord { get; set; }
        /// <summary>
        /// 搜索关键字类型
        /// </summary>
        public int KeywordType { get; set; }
    }
}
