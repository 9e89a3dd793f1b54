namespace Raldalin.RetailPos.Common
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// 获取门店运营状况（根据日期/门店)
    /// </summary>
    public class GetSaleOrderReportResponseModel:BaseResponseModel
    {
        /// <summary>
        /// These are the report day and the times of its first and last orders. They are
        /// non-nullable, so a missing value arrives as DateTime.MinValue rather than null.
        /// </summary>
        public DateTime date { get; set; }
        public DateTime firstTime { get; set; }
        public DateTime lastTime { get; set; }
        /// <summary>
        /// 运营公司id
        /// </summary>
        public long? companyId { get; set; }
        /// <summary>
        /// 门店id
        /// </summary>
        public long? storeId { get; set; }
        /// <summary>
        /// 门店名称
        /// </summary>
        public string storeName { get; set; }
        /// <summary>
        /// 销售单数
        /// </summary>
        public int saleNum { get; set; }
        /// <summary>
        /// 销售单数金额
        /// </summary>
        public decimal saleAmount { get; set; }
        /// <summary>
        /// 退单单数
        /// </summary>
        public int refundNum { get; set; }
        /// <summary>
        /// 退单金额
        /// </summary>
        public decimal refundAmount { get; set; }
        /// <summary>
        /// 免单单数
        /// </summary>
        public int noMoneyNum { get; set; }
        /// <summary>
        /// 抹零金额
        /// </summary>
        public decimal wipeZeroAmount { get; set; }
        /// <summary>
        /// 抹零单数
        /// </summary>
        public int wipeZeroNum { get; set; }
        /// <summary>
        /// 实际销售额
        /// </summary>
        public decimal realSaleAmount { get; set; }
        /// <summary>
        /// 实际销售单数
        /// </summary>
        public int realSaleNum { get; set; }
        /// <summary>
        /// 挂单单数
        /// </summary>
        public int hangNum { get; set; }
        /// <summary>
        /// 挂单金额
        /// </summary>
        public decimal hangAmount { get; set; }
        /// <summary>
        /// 自动优惠单数（无）
        /// </summary>
        public int automaticPreferentialNum { get; set; }
        /// <summary>
        /// 自动优惠金额
        /// </summary>
        public decimal automaticPreferentialAmount { get; set; }
        /// <summary>
        /// 手动优惠单数
        /// </summary>
        public int manualPreferentialNum { get; set; }

        /// <summary>
        /// 手动优惠金额
        /// </summary>
        public decimal manualPreferentialAmount { get; set; }
        /// <summary>
        /// 会员单数
        /// </summary>
        public int memberNum { get; set; }
        /// <summary>
        /// 会员金额
        /// </summary>
        public decimal memberAmount { get; set; }
        public long id { get; set; }
        /// <summary>
        /// 付款
        /// </summary>
        public int paymentNum { get; set; }
        /// <summary>
        /// 付款退款
        /// </summary>
        public int paymentRefundNum { get; set; }
        /// <summary>
        /// These are per-payment-way rows for the day, each with its count and amount for payments
        /// and refunds. They are separate from the day totals above.
        /// </summary>
        public List<StorePaymentDayModel> paymentDay { get; set; }
    }
    /// <summary>
    /// 付款方式收款统计
    /// </summary>
    public class PayWayReceiptModel
    {
        /// <summary>
        /// 销售付款表id
        /// </summary>
        public long? payWayId { get; set; }
        /// <summary>
        /// CrmObvolix-sass-pos付款方式主表Id
        /// </summary>
        public long? crmPayWayId { get; set; }

        /// <summary>
        /// 付款方式名称
        /// </summary>
        public string payWayName { get; set; }
        /// <summary>
        /// 付款类型 
        /// </summary>
        public int erpType { get; set; }
        /// <summary>
        /// 付款方向：枚举
        /// </summary>
        public int type { get; set; }
        /// <summary>
        /// 总金额（该类型）
        /// </summary>
        public decimal totalAmount { get; set; }
        /// <summary>
        /// 总量（该类型）
        /// </summary>
        public long? totalCount { get; set; }
    }

    /// <summary>
    /// 交班单详情响应Model
    /// </summary>
    public class GetShiftsFlowingFindOneResponseModel : GetShiftsFlowingPagerResponseModel
    {

        /// <summary>
        /// 支付分组数据
        /// </summary>
        public List<PayWayReceiptModel> paymentGroup { get; set; }

        /// <summary>
        /// 退款分组数据
        /// </summary>
        public List<PayWayReceiptModel> refundGroup { get; set; }
    }
}
