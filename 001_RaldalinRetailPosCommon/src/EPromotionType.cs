using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 活动类型
    /// </summary>
    [Description("促销活动类型")]
    public enum EPromotionType
    {
        /// <summary>
        /// 特价
        /// </summary>
        [Description("特价商品")]
        Special = 1,

        /// <summary>
        /// 单品折扣
        /// </summary>
        [Description("单品折扣")]
        DiscountPro = 2,

        /// <summary>
        /// 限时折扣商品
        /// </summary>
        [Description("限时折扣")]
        DiscounLimt = 3,

        /// <summary>
        /// 分类折扣商品
        /// </summary>
        [Description("分类折扣")]
        DiscountCategory = 4,

        /// <summary>
        /// 满减
        /// </summary>
        [Description("订单满减")]
        Full = 5,

        /// <summary>
        /// 限时满减
        /// </summary>
        [Description("限时满减")]
        FullLimt = 6,

        /// <summary>
        /// 分类满减
        /// </summary>
        [Description("分类满减")]
        FullCategory = 7,

        /// <summary>
        /// 换购
        /// </summary>
        [Description("换购")]
        Change = 8,

        /// <summary>
        /// 赠品
        /// </summary>
        [Description("赠品")]
        Give = 9
    }
}
