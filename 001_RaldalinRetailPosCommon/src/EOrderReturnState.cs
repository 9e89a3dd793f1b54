using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 订单退货状态
    /// </summary>
    [Description("订单退款类型")]
    public enum EOrderReturnState
    {
        /// <summary>
        /// 新增
        /// </summary>
        [Description("新增")]
        NewAdd = 1,

        /// <summary>
        /// 全部退
        /// </summary>
        [Description("全部退款")]
        AllRefund = 2,

        /// <summary>
        /// 全部换
        /// </summary>
        [Description("全部换货")]
        AllExchange = 3,

        /// <summary>
        /// 全部退换
        /// </summary>
        [Description("全部退换")]
        AllRefundAndExchange = 4,

        /// <summary>
        /// 部分退
        /// </summary>
        [Description("部分退款")]
        PartRefund = 5,

        /// <summary>
        /// 部分换
        /// </summary>
        [Description("部分换货")]
        PartExchange = 6,

        /// <summary>
        /// 部分退换
        /// </summary>
        [Description("部分退换")]
        PartRefundAndExchange = 7,
    }
}
