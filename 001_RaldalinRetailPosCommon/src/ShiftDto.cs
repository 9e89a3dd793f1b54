using System;
using System.Collections.Generic;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 班次Dto
    /// </summary>
    public class ShiftsFlowingDto : BaseModel //交班对象
    {

        /// <summary>
        /// 门店Id
        /// </summary>
        public long StoreId { get; set; }
        /// <summary>
        /// 门店名
        /// </summary>

        public string StoreName { get; set; }
        /// <summary>
        /// 交班单号
        /// </summary>
        public string ShiftsFlowingNo { get; set; }
        /// <summary>
        /// 班次Id
        /// </summary>
        public long ShiftsId { get; set; }
        /// <summary>
        /// 类型Id
        /// </summary>
        public EShiftsManageType ShiftsTypeId { get; set; }
        /// <summary>
        /// 班次名称
        /// </summary>
        public string ShiftsName { get; set; }
        /// <summary>
        /// 交班单状态（0=未交班;1=已交款;2=已对账;3=提交交易;4=交易成功;5交易失败;）
        /// </summary>
        public EShiftsFlowingState State { get; set; }
        /// <summary>
        /// 标题
        /// </summary>
        public string StateName { get; set; }
        /// <summary>
        /// EFirstOrderTime
        /// </summary>
        public DateTime? FirstOrderTime { get; set; }
        /// <summary>
        /// ELastOrderTime
        /// </summary>
        public DateTime? LastOrderTime { get; set; }
        /// <summary>
        /// 交款时间
        /// </summary>
        public DateTime? PassTime { get; set; }
        /// <summary>
        /// 期初金额
        /// </summary>
        public decimal StartAmount { get; set; }

        /// <summary>
        /// 期末金额
        /// </summary>
        public decimal EndAmount { get; set; }

        /// <summary>
        /// 经营金额（营业金额+充值）
        /// </summary>
        public decimal BusinessAmount { get; set; }

        /// <summary>
        /// 营业流水单数
        /// </summary>
        public int BusinessCount { get; set; }
        /// <summary>
        /// 营业金额
        /// </summary>
        public decimal ReceiptsAmount { get; set; }

        /// <summary>
        /// 营业单数
        /// </summary>
        public int ReceiptsCount { get; set; }
        /// <summary>
        /// 销售金额（销售金额+销售退单金额）
        /// </summary>
        public decimal SaleAmount { get; set; }
        /// <summary>
        /// 销售单数（销售单数+销售退单单数）
        /// </summary>
        public int SaleCount { get; set; }

        /// <summary>
        /// 销售收款金额
        /// </summary>
        public decimal SaleReceiptsAmount { get; set; }

        /// <summary>
        /// 销售收款单数
        /// </summary>
        public int SaleReceiptsCount { get; set; }
        /// <summary>
        /// 结算金额
        /// </summary>
        public decimal SettleAmount { get; set; }

        /// <summary>
        /// 结算单数
        /// </summary>
        public int SettleCount { get; set; }

        /// <summary>
        /// 积分抵扣金额
        /// </summary>
        public decimal IntegralDeductionAmount { get; set; }
        /// <summary>
        /// 积分抵扣单数
        /// </summary>
        public int IntegralDeductionNum { get; set; }

        /// <summary>
        /// 抹零金额
        /// </summary>
        public decimal MolingAmount { get; set; }

        /// <summary>
        /// 抹零单数
        /// </summary>
        public int MolingCount { get; set; }
        /// <summary>
        /// 换购金额
        /// </summary>
        public decimal ChangeAmount { get; set; }

        /// <summary>
        /// 换购单数
        /// </summary>
        public int ChangeCount { get; set; }

        /// <summary>
        /// 充值金额
        /// </summary>
        public decimal RechargeAmount { get; set; }

        /// <summary>
        /// 充值单数
        /// </summary>
        public int RechargeCount { get; set; }

        /// <summary>
        /// 赠送金额
        /// </summary>
        public decimal GiveAmount { get; set; }
        /// <summary>
        /// 赠送单数
        /// </summary>

        public int GiveCount { get; set; }

        /// <summary>
        /// 退款金额
        /// </summary>
        public decimal ReturnAmount { get; set; }
        /// <summary>
        /// 退款单数
        /// </summary>

        public int ReturnCount { get; set; }

        /// <summary>
        /// 免单金额
        /// </summary>
        public decimal FreeSheetAmount { get; set; }

        /// <summary>
        /// 免单单数
        /// </summary>

        public int FreeSheetCount { get; set; }
        /// <summary>
        /// 优惠折扣金额
        /// </summary>
        public decimal DiscountAmount { get; set; }
        /// <summary>
        /// 优惠折扣单数
        /// </summary>

        public int DiscountCount { get; set; }
        /// <summary>
        /// 商品优惠折扣金额
        /// </summary>
        public decimal DiscountProductAmount { get; set; }
        /// <summary>
        /// 商品优惠折扣单数
        /// </summary>

        public int DiscountProductCount { get; set; }

        /// <summary>
        /// 订单优惠折扣金额
        /// </summary>
        public decimal DiscountOrderAmount { get; set; }
        /// <summary>
        /// 订单优惠折扣单数
        /// </summary>
        public int DiscountOrderCount { get; set; }

        /// <summary>
        /// 会员支付金额
        /// </summary>
        public decimal MemberAmount { get; set; }
        /// <summary>
        /// 会员支付单数
        /// </summary>

        public int MemberCount { get; set; }

        /// <summary>
        /// 会员余额支付金额
        /// </summary>
        public decimal MemberBalanceAmount { get; set; }
        /// <summary>
        /// 会员余额支付单数
        /// </summary>

        public int MemberBalanceCount { get; set; }
        /// <summary>
        /// 挂单金额
        /// </summary>
        public decimal ShoppingCarAmount { get; set; }
        /// <summary>
        /// 挂单单数
        /// </summary>

        public int ShoppingCarCount { get; set; }
        /// <summary>
        /// 应收款金额
        /// </summary>
        public decimal ReceivablesAmount { get; set; }
        /// <summary>
        /// 应收款单数
        /// </summary>
        public int ReceivablesCount { get; set; }
        /// <summary>
        /// 应退款金额
        /// </summary>
        public decimal ReturnablesAmount { get; set; }
        /// <summary>
        /// 应退款单数
        /// </summary>
        public int ReturnablesCount { get; set; }

        /// <summary>
        /// 退款分组数据
        /// </summary>
        public List<PayWayReceiptStatisticsDto> RefundGroup { get; set; }

        /// <summary>
        /// 支付分组数据
        /// </summary>
        public List<PayWayReceiptStatisticsDto> PaymentGroup { get; set; }

        /// <summary>
        /// 付款退款分组数据
        /// </summary>
        public List<PayWayReceiptStatisticsDto> paymentRefundGroup { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 操作员姓名
        /// </summary>
        public string CreateName { get; set; }
        /// <summary>
        /// 操作员账号
        /// </summary>
        public int CreateAccount { get; set; }
        /// <summary>
        /// 操作员头像
        /// </summary>
        public string HeadUrl { get; set; }

        /// <summary>
        /// 销售订单金额(不包含退单)
        /// </summary>
        public decimal SaleOnlyAmount { get; set; }
        /// <summary>
        /// 销售订单单数(不包含退单)
        /// </summary>
        public int SaleOnlyCount { get; set; }

        /// <summary>
        /// 退客储值余额退款金额
        /// </summary>
        public decimal MemberBalanceRefundAmount { get; set; }
        /// <summary>
        /// 退客储值余额退款单数
        /// </summary>
        public int MemberBalanceRefundCount { get; set; }
        /// <summary>
        /// 销售金额（订单金额+退单金额）
        /// </summary>
        public decimal SaleAllAmount => this.SaleOnlyAmount + this.ReturnAmount;
        /// <summary>
        /// 销售单数（订单单数+退单单数）
        /// </summary>
        public int SaleAllCount => this.SaleOnlyCount + this.ReturnCount;
    }

    /// <summary>
    /// 付款方式收款统计
    /// </summary>
    public class PayWayReceiptStatisticsDto : StatisticsBaseDto
    {
        /// <summary>
        /// 分类付款方式Id
        /// </summary>
        public long PayWayId { get; set; }

        /// <summary>
        /// CrmObvolix-sass-pos付款方式主表Id
        /// </summary>
        public long CrmPayWayId { get; set; }

        /// <summary>
        /// 付款方式名称
        /// </summary>
        public string PayWayName { get; set; }
        /// <summary>
        /// 付款类型 
        /// </summary>
        public EPayWayErpType ErpType { get; set; }
        /// <summary>
        /// 付款方向：枚举
        /// </summary>
        public EPaymentType Type { get; set; }
    }

    /// <summary>
    /// 统计信息基类
    /// </summary>
    public class StatisticsBaseDto
    {
        /// <summary>
        /// 总金额（该类型）
        /// </summary>
        public decimal TotalAmount { get; set; }
        /// <summary>
        /// 总量（该类型）
        /// </summary>
        public int TotalCount { get; set; }
    }

}
