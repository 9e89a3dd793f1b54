namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 确认顾客已自提请求实体
    /// </summary>
    public class ConfirmSelfMentionRequestModel
    {
        /// <summary>
        /// 订单编号
        /// </summary>
        public long OrderId { get; set; }
        /// <summary>
        /// 自提码
        /// </summary>
        public string SelfMentionCode { get; set; }
    }
}
