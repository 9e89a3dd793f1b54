namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 基础类
    /// </summary>
    public class BaseResponseModel
    {
        /// <summary>
        /// 当前页
        /// </summary>		
        public int page { get; set; }
        /// <summary>
        /// 每页大小
        /// </summary>		
        public int pageSize { get; set; }
        /// <summary>
        /// 总数量
        /// </summary>	
        public int totalCount { get; set; } = 0;
        /// <summary>
        /// 总页数
        /// </summary>	
        public int pageCount { get; set; } = 0;
        /// <summary>
        /// 排序
        /// </summary>	
        public string order { get; set; }
       
    }
}
