using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 会员充值卡类型
    /// </summary>
    [Description("会员充值卡类型")]
    public enum ERechargeCardType
    {
        /// <summary>
        /// 会员卡
        /// </summary>
        [Description("会员卡")]
        Member = 1,
        /// <summary>
        /// 实体卡
        /// </summary>
        [Description("实体卡")]
        Entity = 0
    }
}
