using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 订单状态枚举
    /// </summary>
    [Description("订单状态")]
    public enum EOrderState
    {
        /// <summary>
        /// 待付款
        /// </summary>
        [Description("待付款")]
        NoPay = 1,
        /// <summary>
        /// 部分完成
        /// </summary>
        [Description("部分付款")]
        PartialPayment = 2,
        /// <summary>
        /// 待发货
        /// </summary>
        [Description("待发货")]
        NotYetShipped = 3,
        /// <summary>
        /// 已发货
        /// </summary>
        [Description("已发货")]
        Shipped = 4,
        /// <summary>
        /// 完成
        /// </summary>
        [Description("完成")]
        Complete = 5,
        /// <summary>
        /// 交易关闭
        /// </summary>
        [Description("交易关闭")]
        Cancel = 6,
        /// <summary>
        /// 失败
        /// </summary>
        [Description("失败")]
        Failure = 7,
        /// <summary>
        /// 超时
        /// </summary>
        [Description("超时")]
        Overtime = 8,
        /// <summary>
        /// 已送达（小程序配送单）
        /// </summary>
        [Description("已送达")]
        SaleDeliver = 9,
        /// <summary>
        /// 已自提（小程序自提单）
        /// </summary>
        [Description("已自提")]
        SelfMentioned = 10,
        /// <summary>
        /// 已退款
        /// </summary>
        [Description("已退款")]
        OrderRefunded = 11
    }
}
