namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 排行榜
    /// </summary>
    public class RankModel
    {
        /// <summary>
        /// 主题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 销量
        /// </summary>
        public int Qty { get; set; }

        /// <summary>
        /// 百分比
        /// </summary>
        public int Percent { get; set; }
    }
}
