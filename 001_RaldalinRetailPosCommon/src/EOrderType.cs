using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 订单类型
    /// </summary>
    [Description("订单类型")]
    public enum EOrderType
    {
        /// <summary>
        /// 销售订单
        /// </summary>
        [Description("销售订单")]
        Sale = 1,

        /// <summary>
        /// 退款订单 
        /// </summary>
        [Description("退款订单 ")]
        Refund = 2,

        /// <summary>
        /// 退换货订单
        /// </summary>
        [Description("换货订单")]
        Exchange = 3,
    }
}
