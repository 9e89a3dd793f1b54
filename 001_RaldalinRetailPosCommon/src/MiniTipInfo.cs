namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 小程序订单提示信息
    /// </summary>
    public class MiniTipInfo
    {
        /// <summary>
        /// 提示内容
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 是否自动关闭
        /// </summary>
        public bool IsAutoClose { get; set; }

        /// <summary>
        /// 自动关闭秒数
        /// </summary>
        public int Period { get; set; }

        /// <summary>
        /// 订单id
        /// </summary>
        public long OrderId { get; set; }
    }
}
