namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 支付单对应的交易信息（PaymentInfoModel.CrmTrade）
    /// </summary>
    public class CrmTradeModel
    {
        /// <summary>
        /// 交易流水号
        /// </summary>
        public string TradeNo { get; set; }

        /// <summary>
        /// 机构号
        /// </summary>
        public string OrgId { get; set; }

        /// <summary>
        /// 加密结果
        /// </summary>
        public string DesResult { get; set; }
    }
}
