namespace Raldalin.RetailPos.Common
{
    using System.ComponentModel;

    /// <summary>
    /// States of an order. Numbers 5 and 6 carry the same label, so the label text alone cannot
    /// tell them apart.
    /// </summary>
    public enum OrderStatus
    {
        /// <summary>
        /// 	商品已拍下，等待买家付款
        /// </summary>
        [Description("商品已拍下，等待买家付款")]
        CreatedWaitPay = 0,
        /// <summary>
        /// 买家已付款，等待买家自提
        /// </summary>
        [Description("买家已付款，等待买家自提")]
        PayWaitSelf = 1,
        /// <summary>
        /// 买家已取货
        /// </summary>
        [Description("买家已取货")]
        CustomerReceive = 2,
        /// <summary>
        /// 交易关闭
        /// </summary>
        [Description("交易关闭")]
        Closed = 3,
        /// <summary>
        /// 买家已付款，等待卖家发货
        /// </summary>
        [Description("买家已付款，等待卖家发货")]
        PayWaitMail = 4,
        /// <summary>
        ///商家已发货，等待买家确认
        /// </summary>
        [Description("商家已发货，等待买家确认")]
        MailWaitConfirm = 5,
        /// <summary>
        ///商家已发货，等待买家确认
        /// </summary>
        [Description("商家已发货，等待买家确认")]
        MailWaitCustomerConfirm = 6
    }
}
