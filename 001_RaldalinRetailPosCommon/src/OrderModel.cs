using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace Raldalin.RetailPos.Common
{
    #region Order model

    /// <summary>
    /// 表示购物车销售单
    /// </summary>
    public class OrderModel : ICloneable
    {

        /// <summary>
        /// 是否存在订单折扣
        /// </summary>
        public bool IsOrderDiscount { get; set; }


        /// <summary>
        /// 交易总金额
        /// </summary>
        public decimal OrderAmount { get; set; }

        /// <summary>
        /// 交易实收
        /// </summary>
        public decimal FinalAmount { get; set; }

        /// <summary>
        /// 退款
        /// </summary>
        public decimal RefundAmount { get; set; }

        /// <summary>
        /// 找零
        /// </summary>
        public decimal ChangeAmount { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 交易单号
        /// </summary>
        public string OrderId { get; set; }

        /// <summary>
        /// 交易备注
        /// </summary>
        public string OrderMemo { get; set; }

        /// <summary>
        /// 订单状态
        /// </summary>
        public string OrderStatus { get; set; }

        /// <summary>
        /// 订单时间
        /// </summary>
        public string CreateTime { get; set; }

        /// <summary>
        /// 导购
        /// </summary>
        public string Sales { get; set; }

        /// <summary>
        /// 收银员
        /// </summary>
        public string Cashier { get; set; }

        /// <summary>
        /// 交易会员
        /// </summary>
        public string Member { get; set; }

        /// <summary>
        /// 交易会员
        /// </summary>
        public string MemberId { get; set; }

        /// <summary>
        /// 收款人名称
        /// </summary>
        public string RefundName { get; set; }

        /// <summary>
        /// 找零人名称
        /// </summary>
        public string ChangeName { get; set; }


        /// <summary>
        /// 充值消费
        /// </summary>
        public string SaleType { get; set; }

        /// <summary>
        /// 购物车交易明细
        /// </summary>
        public List<CartItemModel> Order { get; set; } = new List<CartItemModel>();

        /// <summary>
        /// 配送信息
        /// </summary>
        public DelieveModel ModelDelieve { get; set; }

        /// <summary>
        /// 发票信息
        /// </summary>
        public InvoiceModel ModelInvoice { get; set; }

        /// <summary>
        /// 交易相关金额
        /// </summary>
        public PayInfoModel ModelPayInfo { get; set; }

        /// <summary>
        /// Explicit interface implementation so callers holding an ICloneable get an object back,
        /// while the public Clone below returns a typed OrderModel without a cast.
        /// </summary>
        object ICloneable.Clone() => Clone();

        /// <summary>
        /// A deep copy: the Order list and the ModelDelieve, ModelInvoice and ModelPayInfo
        /// instances are copied too, so adding a cart line or changing pay info on the clone
        /// leaves the original as it was.
        /// </summary>
        public OrderModel Clone() => JsonConvert.DeserializeObject<OrderModel>(JsonConvert.SerializeObject(this));

    }

    /// <summary>
    /// 导购相关详细资料
    /// </summary>
    public class SalesModel
    {
        /// <summary>
        /// 导购姓名
        /// </summary>
        public string SalesName { get; set; }

        /// <summary>
        /// 导购Id
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 导购头像
        /// </summary>
        public ImageSource HeadImage { get; set; }

    }

    /// <summary>
    /// 会员配送信息
    /// </summary>
    public class DelieveModel
    {
        /// <summary>
        /// 配送方式
        /// </summary>
        public string DelieveMethod { get; set; }

        /// <summary>
        /// 快递费用
        /// </summary>
        public decimal Fee { get; set; }

        /// <summary>
        /// 预计派送日期
        /// </summary>
        public string ExpectedDelieveDate { get; set; }

        /// <summary>
        /// 派送单编号
        /// </summary>
        public string DelieveId { get; set; }

        /// <summary>
        /// 配送员
        /// </summary>
        public string Deliever { get; set; }
    }

    /// <summary>
    /// 发票相关信息
    /// </summary>
    public class InvoiceModel
    {

        /// <summary>
        /// 发票状态
        /// </summary>
        public bool IsNeed { get; set; }

        /// <summary>
        /// 发票类型
        /// </summary>
        public string InvoiceType { get; set; }

        /// <summary>
        /// 发票抬头
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 发票内容
        /// </summary>
        public string InvoiceContent { get; set; }
    }

    /// <summary>
    /// 交易相关金额
    /// </summary>
    public class PayInfoModel
    {

        /// <summary>
        /// 流水号
        /// </summary>
        public string Water { get; set; }

        /// <summary>
        /// 序时
        /// </summary>
        public decimal OrderAmount { get; set; }

        /// <summary>
        /// 销售额
        /// </summary>
        public decimal PurchaseAmount { get; set; }

        /// <summary>
        /// 实收额
        /// </summary>
        public decimal ReceiveAmount { get; set; }

        /// <summary>
        /// 现收
        /// </summary>
        public decimal PayAmount { get; set; }

        /// <summary>
        /// 欠账
        /// </summary>
        public decimal OweAmount { get; set; }

        /// <summary>
        /// 折扣
        /// </summary>
        public decimal Discount { get; set; }

        /// <summary>
        /// 抹零
        /// </summary>
        public decimal SubZero { get; set; }

        /// <summary>
        /// 赠送积分
        /// </summary>
        public decimal GiftScore { get; set; }

        /// <summary>
        /// 付款方式
        /// </summary>
        public string PayMethod { get; set; }

        /// <summary>
        /// 找零
        /// </summary>
        public decimal OddChange { get; set; }

        /// <summary>
        /// 消耗积分
        /// </summary>
        public decimal ReturnScore { get; set; }

        /// <summary>
        /// 使用淘豆量
        /// </summary>
        public int Taodou { get; set; }


        /// <summary>
        /// 优惠券信息
        /// </summary>
        public string Voucher { get; set; }

    }



    #endregion
}
