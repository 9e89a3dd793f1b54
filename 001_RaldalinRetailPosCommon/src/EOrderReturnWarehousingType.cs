using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 订单退款操作库存操作
    /// </summary>
    [Description("退货入库操作")]
    public enum EOrderReturnWarehousingType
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
