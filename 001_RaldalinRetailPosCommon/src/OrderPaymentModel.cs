namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 订单支付请求
    /// </summary>
    public class OrderPaymentModel
    {
        /// <summary>
        /// 订单id
        /// </summary>
        public long OrderId { get; set; }

        /// <summary>
        /// 订单类型
        /// </summary>
        public EPaymentOrderType OrderType { get; set; }

        /// <summary>
        /// 支付金额
        /// </summary>
        public decimal PaymentAmount { get; set; }

        /// <summary>
        /// 支付方式id
        /// </summary>
        public long PayWayGroupBaseId { get; set; }

        /// <summary>
        /// 是否需要发起交易
        /// </summary>
        public bool NeedTrade { get; set; }

        /// <summary>
        /// 交易类型
        /// </summary>
        public EPayEasyType TradeType { get; set; }

        /// <summary>
        /// 会员卡id
        /// </summary>
        public long? MerberCardId { get; set; }

        /// <summary>
        /// 支付密码
        /// </summary>
        public string PassWord { get; set; }

        /// <summary>
        /// 付款码（扫码支付时顾客出示的码）
        /// </summary>
        public string CodeStr { get; set; }
    }
}
