using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 会员等级权益类型
    /// </summary>
    [Description("会员等级权益类型  0==无  1==会员价  2==会员折扣")]
    public enum ELevelEquityType
    {
        /// <summary>
        /// 无
        /// </summary>
        [Description("无")]
        NO = 0,
        /// <summary>
        /// 会员价
        /// </summary>
        [Description("会员价")]
        Price = 1,
        /// <summary>
        /// 会员折扣
        /// </summary>
        [Description("会员折扣")]
        Discount = 2
    }
}
