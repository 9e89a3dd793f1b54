using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 订单退款方式
    /// </summary>
    [Description("退款方式")]
    public enum EOrderRefundType
    {
        /// <summary>
        /// 原路返回
        /// </summary>
        [Description("原路返回")]
        OriginalRoad = 1,

        /// <summary>
        /// 退现金
        /// </summary>
        [Description("现金返回")]
        Cash = 2
    }
}
