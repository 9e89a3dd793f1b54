using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 订单商品类型
    /// </summary>
    [Description("订单商品类型")]
    public enum EOrderProductType
    {
        /// <summary>
        /// 正常
        /// </summary>
        [Description("常规")]
        Normal = 1,

        /// <summary>
        /// 换购
        /// </summary>
        [Description("换购")]
        Repurchase = 2,

        /// <summary>
        /// 赠送
        /// </summary>
        [Description("赠送")]
        Give = 3,

        /// <summary>
        /// 人工赠送
        /// </summary>
        [Description("人工赠送")]
        ManualGive = 4,

        /// <summary>
        /// 积分兑换商品
        /// </summary>
        [Description("积分兑换商品")]
        CreditExchangeGoods = 5,

        /// <summary>
        /// 积分抵扣
        /// </summary>
        [Description("积分抵扣")]
        PointsDeduction = 6
    }
}
