using Raldalin.RetailPos.Common.Enums;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// Request to create a recharge order. Unset optional flags default to a PC source, no
    /// follow-on payment, no wiping of small change and scan trade.
    /// </summary>
    public class CreateRechargeOrderRequestModel
    {
        /// <summary>
        /// 充值门店编号
        /// </summary>
        public long RechargeStoreId { get; set; }
        /// <summary>
        /// 充值门店名称
        /// </summary>
        public string RechargeStoreName { get; set; }
        /// <summary>
        /// 来源类型
        /// </summary>
        public EMachineType RechargeSource { get; set; } = EMachineType.PC;
        /// <summary>
        /// 操作员
        /// </summary>
        public string Operator { get; set; }
        /// <summary>
        /// 公司Id
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// 会员ID
        /// </summary>
        public long MemberId { get; set; }
        /// <summary>
        /// 卡类型
        /// </summary>
        public ERechargeCardType CardType { get; set; }
        /// <summary>
        /// cardId
        /// </summary>
        public long CardId { get; set; }
        /// <summary>
        /// 实体卡的卡号
        /// </summary>
        public string CardNo { get; set; }
        /// <summary>
        /// 充值金额
        /// </summary>
        public decimal? RechargeMoney { get; set; }
        /// <summary>
        /// Optional recharge activity number.
        /// </summary>
        public string RechargeActivityNo { get; set; }
        /// <summary>
        /// Free-text remark stored with the order.
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 付款方式
        /// </summary>
        public long? PayWayGroupBaseId { get; set; }
        /// <summary>
        /// 收款的支付方式的Id
        /// </summary>
        public long? CrmPayTypeId { get; set; }
        /// <summary>
        /// 充值后是否跳转付款流程
        /// </summary>
        public bool NeedTrade { get; set; } = false;
        /// <summary>
        /// 是否只保留银行卡充值的金额，其他逐一抹零
        /// </summary>
        public bool IsWipeZero { get; set; } = false;
        /// <summary>
        /// 是否预授权充值
        /// </summary> 
        public bool IsPreAuth { get; set; }
        /// <summary>
        /// 支付访问，付款码(支付宝)，支付授权码(微信)
        /// </summary>
        public EScanType ScanType { get; set; } = EScanType.Undefined;
        /// <summary>
        /// 付款码
        /// </summary>
        public string CodeStr { get; set; }
        /// <summary>
        /// 扫码类型
        /// </summary>
        public EPayEasyType TradeType { get; set; } = EPayEasyType.Scan;
        /// <summary>
        /// Nullable and separate from CardId, so a request can carry either one or both.
        /// </summary>
        public long? MerberCardId { get; set; }
    }

}
