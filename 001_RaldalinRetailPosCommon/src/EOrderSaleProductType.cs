using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 订单商品类型
    /// </summary>
    [Description("订单销售商品类型")]
    public enum EOrderSaleProductType
    {
        /// <summary>
        /// 有品
        /// </summary>
        [Description("有品")]
        Exist = 1,

        /// <summary>
        /// 无品
        /// </summary>
        [Description("无品")]
        NoExist = 2
    }
}
