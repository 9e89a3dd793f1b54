namespace Raldalin.RetailPos.Common.Response
{
    /// <summary>
    /// Paging wrapper shared by list replies; the row payload stays an untyped object until a
    /// subclass deserializes it.
    /// </summary>
    public class BaseHeadResponseModel
    {
        /// <summary>
        /// 当前页码
        /// </summary>
        public int page { get; set; }
        /// <summary>
        /// 每页行数
        /// </summary>
        public int pageSize { get; set; }
        /// <summary>
        /// 总行数
        /// </summary>
        public int totalCount { get; set; }
        /// <summary>
        /// 总页码
        /// </summary>
        public int pageCount { get; set; }
        /// <summary>
        /// 数据
        /// </summary>
        public object data { get; set; } = null;
    }
}
