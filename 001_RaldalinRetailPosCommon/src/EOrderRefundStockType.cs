using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 退款库存操作
    /// </summary>
    [Description("订单分组类型")]
    public enum EOrderRefundStockType
    {
        /// <summary>
        /// 入库
        /// </summary>
        [Description("入库")]
        Warehousing = 1,

        /// <summary>
        /// 报损
        /// </summary>
        [Description("报损")]
        ReportLoss = 2
    }
}
