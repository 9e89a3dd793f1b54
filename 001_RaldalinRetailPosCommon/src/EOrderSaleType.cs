using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 订单销售类型
    /// </summary>
    [Description("订单销售类型")]
    public enum EOrderSaleType
    {
        /// <summary>
        /// 零售订单
        /// </summary>
        [Description("零售订单")]
        Retail = 1,

        /// <summary>
        /// 线上订单
        /// </summary>
        [Description("线上订单")]
        Online = 2,

        /// <summary>
        /// 批发订单
        /// </summary>
        [Description("批发订单")]
        Wholesale = 3,
    }
}
