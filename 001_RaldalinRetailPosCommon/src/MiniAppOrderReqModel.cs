namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 小程序订单提醒消息内容
    /// </summary>
    public class MiniAppOrderReqModel
    {
        /// <summary>
        /// 订单id
        /// </summary>
        public long OrderId { get; set; }
    }
}
