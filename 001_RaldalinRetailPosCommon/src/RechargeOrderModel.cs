using System;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 会员充值单
    /// </summary>
    public class RechargeOrderModel
    {
        /// <summary>
        /// 充值单id
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 充值单号
        /// </summary>
        public string RechargeNo { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime? CreateTime { get; set; }

        /// <summary>
        /// 订单状态
        /// </summary>
        public ERechargeOrderState OrderState { get; set; }

        /// <summary>
        /// 支付方式名称
        /// </summary>
        public string PayWayName { get; set; }

        /// <summary>
        /// 卡号
        /// </summary>
        public string CardNo { get; set; }

        /// <summary>
        /// 充值金额
        /// </summary>
        public decimal ActualMoney { get; set; }

        /// <summary>
        /// 实收金额
        /// </summary>
        public decimal ActualPayMoney { get; set; }
    }
}
