namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 支付方式配置
    /// </summary>
    public class PayWayConfigModel
    {
        /// <summary>
        /// 支付方式id
        /// </summary>
        public long PayWayGroupBaseId { get; set; }

        /// <summary>
        /// 支付方式名称
        /// </summary>
        public string PayWayGroupName { get; set; }
    }
}
