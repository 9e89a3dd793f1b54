namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 查询会员充值单响应
    /// </summary>
    public class GetRechargeOrderListResponseModel : BaseModel
    {
        /// <summary>
        /// 充值单号
        /// </summary>
        public string RechargeNo { get; set; }

        /// <summary>
        /// 会员uid
        /// </summary>
        public long MemberId { get; set; }

        /// <summary>
        /// 会员姓名
        /// </summary>
        public string MemberName { get; set; }

        /// <summary>
        /// 会员手机号
        /// </summary>
        public string MemberMobile { get; set; }

        /// <summary>
        /// 充值卡类型
        /// </summary>
        public ERechargeCardType CardType { get; set; }

        /// <summary>
        /// 卡号
        /// </summary>
        public string CardNo { get; set; }

        /// <summary>
        /// 卡名称
        /// </summary>
        public string CardName { get; set; }

        /// <summary>
        /// 充值来源
        /// </summary>
        public EErpMachineType RechargeSource { get; set; }
        
        /// <summary>
        /// 充值门店
        /// </summary>
        public long RechargeStoreId { get; set; }

        /// <summary>
        /// 充值门店名称
        /// </summary>
        public string RechargeStoreName { get; set; }

        /// <summary>
        /// 充值活动单号
        /// </summary>
        public string RechargeActivityNo { get; set; }

        /// <summary>
        /// 充值活动名
        /// </summary>
        public string RechargeActivityName { get; set; }

        /// <summary>
        /// 充值金额
        /// </summary>
        public decimal RechargeMoney { get; set; }

        /// <summary>
        /// 优惠金额
        /// </summary>
        public decimal DiscountMoney { get; set; }

        /// <summary>
        /// 充值金额+优惠金额
        /// </summary>
        public decimal ActualMoney { get; set; }

        /// <summary>
        /// 充值金额+优惠金额（参实活动后的最终充值金额）
        /// </summary>
        public decimal AmountMoney { get; set; }

        /// <summary>
        /// 充值单状态
        /// </summary>
        public ERechargeOrderState OrderState { get; set; }

        /// <summary>
        /// 充值单状态描述
        /// </summary>
        public string OrderStateDescription { get; set; }


        /// <summary>
        /// 付款方式
        /// </summary>
        public long PayWay { get; set; }

        /// <summary>
        /// 付款方式名称
        /// </summary>
        public string PayWayName { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string Operator { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
    }
}
