using System;
using System.Collections.Generic;

namespace Raldalin.RetailPos.Common 
{
    /// <summary>
    /// 门店订单部分统计DTO-admin端显示用
    /// </summary>
    public class StoreOrderCollectDto : StoreOrderCollectBaseDto
    {
        /// <summary>
        /// Id(统计)
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// 统计时间
        /// </summary>
        public DateTime Date { get; set; }
        /// <summary>
        /// 销售时间(每日开始)
        /// </summary>
        public DateTime FirstTime { get; set; }
        /// <summary>
        /// 销售时间(每日结束)
        /// </summary>
        public DateTime LastTime { get; set; }
        /// <summary>
        /// 收款笔数
        /// </summary>
        public int PaymentNum { get; set; }
        /// <summary>
        /// 退款笔数
        /// </summary>
        public int PaymentRefundNum { get; set; }
        /// <summary>
        /// 汇总收款笔数
        /// </summary>
        public int PaymentTotalNum { get; set; }
        /// <summary>
        /// 收款金额
        /// </summary>
        public decimal PaymenAmount { get; set; }
        /// <summary>
        /// 退款金额
        /// </summary>
        public decimal PaymenRefundAmount { get; set; }
        /// <summary>
        /// 汇总收款金额
        /// </summary>
        public decimal PaymenTotalAmount { get; set; }
        /// <summary>
        /// 实收笔数
        /// </summary>
        public int ActualTotalNum { get; set; }
        /// <summary>
        /// 实收金额
        /// </summary>
        public decimal ActualTotalAmount { get; set; }
        /// <summary>
        /// 收退款明细
        /// </summary>
        public List<StorePaymentDayDto> PaymentDay { get; set; }
        /// <summary>
        /// 储值充值金额
        /// </summary>
        public decimal MemberRechargeAmount { get; set; }
        /// <summary>
        /// 储值充值笔数
        /// </summary>
        public int MemberRechargeNum { get; set; }
        /// <summary>
        /// 储值余额抵扣金额 
        /// </summary>
        public decimal MemberBalanceAmount { get; set; }
        /// <summary>
        /// 储值余额笔数
        /// </summary>
        public int MemberBalanceNum { get; set; }
        /// <summary>
        /// 储值卡抵扣金额
        /// </summary>
        public decimal MemberCardAmount { get; set; }
        /// <summary>
        /// 储值卡笔数
        /// </summary>
        public int MemberCardNum { get; set; }
        /// <summary>
        /// 余额退款额
        /// </summary>
        public decimal MemberBalanceRefundAmount { get; set; }
        /// <summary>
        /// 余额退款笔数
        /// </summary>
        public int MemberBalanceRefundCount { get; set; }
        /// <summary>
        /// 商品金额（销售禁放）
        /// </summary>
        public decimal PureSaleAmount { get; set; }
        /// <summary>
        /// 总销售额
        /// </summary>
        public decimal SaleAllAmount
        {
            // Total sales count refunds in. If refunds are sent as negative amounts, a sale of 100
            // with a refund of -20 gives 80. If they are sent as positive amounts, the same case
            // gives 120.
            get
            {
                // The result depends only on the two base-class amounts. It is read-only and is
                // worked out again on every read, so it never goes out of step with SaleAmount or
                // RefundAmount.
                return SaleAmount + RefundAmount;
            }
        }
        /// <summary>
        /// 总销售笔数
        /// </summary>
        public int SaleAllNum
        {
            // The count adds sales and refunds together without netting them, so 10 sales and 2
            // refunds give 12.
            get
            {
                // This is an int sum. Counts large enough to overflow it wrap around without an
                // error under the default unchecked context.
                return SaleNum + RefundNum;
            }
        }
    }
    /// <summary>
    /// 门店订单统计基础DTO
    /// </summary>
    public class StoreOrderCollectBaseDto : StoreOrderCollectBasePageDto
    {
        /// <summary>
        /// 所属公司
        /// </summary>
        public long CompanyId { get; set; }
        /// <summary>
        /// 门店
        /// </summary>
        public long StoreId { get; set; }
        /// <summary>
        /// 门店名称
        /// </summary>
        public string StoreName { get; set; }
        /// <summary>
        /// 自动优惠笔数
        /// </summary>
        public int AutomaticPreferentialNum { get; set; }
        /// <summary>
        /// 自动优惠金额
        /// </summary>
        public decimal AutomaticPreferentialAmount { get; set; }
        /// <summary>
        /// 手动优惠笔数
        /// </summary>
        public int ManualPreferentialNum { get; set; }
        /// <summary>
        /// 手动优惠金额
        /// </summary>
        public decimal ManualPreferentialAmount { get; set; }
        /// <summary>
        /// 会员订单笔数
        /// </summary>
        public int MemberNum { get; set; }
        /// <summary>
        /// 会员订单金额
        /// </summary>
        public decimal MemberAmount { get; set; }

    }
    /// <summary>
    /// 门店订单统计基础分页DTO
    /// </summary>
    public class StoreOrderCollectBasePageDto
    {
        /// <summary>
        /// 实收销售笔数
        /// </summary>
        public int SaleNum { get; set; }
        /// <summary>
        /// 实收销售金额
        /// </summary>
        public decimal SaleAmount { get; set; }
        /// <summary>
        /// 退款笔数
        /// </summary>
        public int RefundNum { get; set; }
        /// <summary>
        /// 退款金额
        /// </summary>
        public decimal RefundAmount { get; set; }
        /// <summary>
        /// 流水账笔数
        /// </summary>
        public int NoMoneyNum { get; set; }
        /// <summary>
        /// 抹零金额
        /// </summary>
        public decimal WipeZeroAmount { get; set; }
        /// <summary>
        /// 抹零笔数
        /// </summary>
        public int WipeZeroNum { get; set; }
        /// <summary>
        /// 销售金额（实收）
        /// </summary>
        public decimal RealSaleAmount { get; set; }
        /// <summary>
        /// 销售笔数(实收)
        /// </summary>
        public int RealSaleNum { get; set; }
        /// <summary>
        /// 挂单笔数
        /// </summary>
        public int HangNum { get; set; }
        /// <summary>
        /// 挂单金额
        /// </summary>
        public decimal HangAmount { get; set; }
        /// <summary>
        /// 积分抵扣金额
        /// </summary>
        public decimal IntegralDeductionAmount { get; set; }
        /// <summary>
        /// 积分抵扣数量
        /// </summary>
        public decimal DeductionIntegral { get; set; }
        /// <summary>
        /// 积分抵扣笔数
        /// </summary>
        public int DeductionNum { get; set; }
        /// <summary>
        /// 非会充值收款
        /// </summary>
        public decimal NoMemberRechargePaymenAmount { get; set; }
        /// <summary>
        /// 非会充值收款
        /// </summary>
        public int NoMemberRechargePaymenNum { get; set; }
    }
}
