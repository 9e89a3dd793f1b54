using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 订单订单分组类型
    /// </summary>
    [Description("订单分组类型")]
    public enum EOrderGroupType
    {
        /// <summary>
        /// 线下订单
        /// </summary>
        [Description("线下订单")]
        Salesroom = 1,

        /// <summary>
        /// 线上订单
        /// </summary>
        [Description("线上订单")]
        Online = 2,

        /// <summary>
        /// 批发订单
        /// </summary>
        [Description("批发")]
        Wholesale = 3,
    }
}
