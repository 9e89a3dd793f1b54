namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 开始配送请求实体
    /// </summary>
    public class DeliveryOrderRequestModel
    {
        /// <summary>
        /// 订单Id
        /// </summary>
        public long OrderId { get; set; }
        /// <summary>
        /// 配送人员名称
        /// </summary>
        public string deliveryer { get; set; }
        /// <summary>
        /// 配送人员手机号
        /// </summary>
        public string deliveryMobile { get; set; }
    }
}
