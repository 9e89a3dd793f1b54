namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 设备支付结果通知
    /// </summary>
    public class EquipmentNotifyModel
    {
        /// <summary>
        /// 支付单号
        /// </summary>
        public string PaymentNo { get; set; }

        /// <summary>
        /// 支付状态
        /// </summary>
        public EPaymentState State { get; set; }
    }
}
