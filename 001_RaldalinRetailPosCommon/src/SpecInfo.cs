namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 规格值
    /// </summary>
    public class SpecInfo
    {
        /// <summary>
        /// 显示文字
        /// </summary>
        public string Tip { get; set; }

        /// <summary>
        /// 规格值id
        /// </summary>
        public string Id { get; set; }
    }
}
