using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 优惠券类型
    /// </summary>
    [Description("优惠券类型")]
    public enum ECouponType
    {
        /// <summary>
        /// 现金券
        /// </summary>
        [Description("现金券")]
        Cash = 1,
        /// <summary>
        /// 折扣券
        /// </summary>
        [Description("折扣券")]
        Discount = 2
    }
}
