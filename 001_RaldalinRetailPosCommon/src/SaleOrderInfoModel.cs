using System;
using System.Collections.Generic;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 销售订单信息
    /// </summary>
    public class SaleOrderInfoModel
    {
        /// <summary>
        /// 订单id
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderNo { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime? CreateTime { get; set; }

        /// <summary>
        /// 订单类型
        /// </summary>
        public EOrderType Type { get; set; }

        /// <summary>
        /// 销售类型
        /// </summary>
        public EOrderSaleType SaleType { get; set; }

        /// <summary>
        /// 账单类型
        /// </summary>
        public EOrderBillType BillType { get; set; }

        /// <summary>
        /// 订单状态
        /// </summary>
        public EOrderState State { get; set; }

        /// <summary>
        /// 订单状态名称
        /// </summary>
        public string StateName { get; set; }

        /// <summary>
        /// 退货状态
        /// </summary>
        public EOrderReturnState ReturnType { get; set; }

        /// <summary>
        /// 退货状态名称
        /// </summary>
        public string ReturnTypeName { get; set; }

        /// <summary>
        /// 是否挂账
        /// </summary>
        public bool IsGuaZhang { get; set; }

        /// <summary>
        /// 是否参与促销
        /// </summary>
        public bool IsPromotion { get; set; }

        /// <summary>
        /// 设备编号
        /// </summary>
        public string MachineNo { get; set; }

        /// <summary>
        /// 设备类型
        /// </summary>
        public EMachineType MachineType { get; set; }

        /// <summary>
        /// 原订单id（退货单）
        /// </summary>
        public long? OriginalOrderId { get; set; }

        /// <summary>
        /// 会员uid（散客为空）
        /// </summary>
        public long? BuyerUid { get; set; }

        /// <summary>
        /// 会员姓名
        /// </summary>
        public string BuyerName { get; set; }

        /// <summary>
        /// 会员手机号
        /// </summary>
        public string BuyerMobilePhone { get; set; }

        /// <summary>
        /// 收银员
        /// </summary>
        public string CashierName { get; set; }

        /// <summary>
        /// 导购员
        /// </summary>
        public string GuiderName { get; set; }

        /// <summary>
        /// 配送方式
        /// </summary>
        public EOrderDeliveryType DeliveryMethod { get; set; }

        /// <summary>
        /// 配送信息
        /// </summary>
        public SaleOrderDeliveryModel Delivery { get; set; }

        /// <summary>
        /// 运费
        /// </summary>
        public decimal DeliveryAmont { get; set; }

        /// <summary>
        /// 退运费
        /// </summary>
        public decimal RefundDeliveryAmont { get; set; }

        /// <summary>
        /// 订单明细
        /// </summary>
        public List<SaleOrderDetailsModel> Details { get; set; } = new List<SaleOrderDetailsModel>();

        /// <summary>
        /// 支付明细
        /// </summary>
        public List<SaleOrderPaymentDetailsModel> PaymentDetails { get; set; }

        /// <summary>
        /// 商品总数
        /// </summary>
        public decimal ProductTotalNum { get; set; }

        /// <summary>
        /// 商品总额
        /// </summary>
        public decimal ProductTotalAmount { get; set; }

        /// <summary>
        /// 应付金额
        /// </summary>
        public decimal TotalAmount { get; set; }

        /// <summary>
        /// 商品优惠（自动优惠）金额
        /// </summary>
        public decimal AutomaticPreferentialAmount { get; set; }

        /// <summary>
        /// 整单优惠（手工优惠）金额
        /// </summary>
        public decimal ManualPreferentialAmount { get; set; }

        /// <summary>
        /// 积分抵现金额
        /// </summary>
        public decimal IntegralDeductionAmount { get; set; }

        /// <summary>
        /// 优惠合计
        /// </summary>
        public decimal TotalDeductionAmount { get; set; }

        /// <summary>
        /// 抹零金额
        /// </summary>
        public decimal WipeZeroAmount { get; set; }

        /// <summary>
        /// 订单金额（应收）
        /// </summary>
        public decimal OrderAmount { get; set; }

        /// <summary>
        /// 已支付金额（实收）
        /// </summary>
        public decimal PaymentAmount { get; set; }

        /// <summary>
        /// 未支付金额
        /// </summary>
        public decimal SurplusAmount { get; set; }

        /// <summary>
        /// 找零金额
        /// </summary>
        public decimal FindOutAmount { get; set; }

        /// <summary>
        /// 抵扣积分
        /// </summary>
        public decimal DeductionIntegral { get; set; }

        /// <summary>
        /// 赠送积分
        /// </summary>
        public decimal GiveIntegralTotal { get; set; }

        /// <summary>
        /// 是否重打印（本地打印用）
        /// </summary>
        public bool IsRePrintOrder { get; set; }
    }
}
