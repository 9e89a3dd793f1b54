using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 使用客户范围
    /// </summary>
    [Description("使用客户范围")]
    public enum EPromotionCustomerRange
    {
        /// <summary>
        /// 全部客户
        /// </summary>
        [Description("全部用户")]
        All = 1,

        /// <summary>
        /// 指定会员
        /// </summary>
        [Description("全部会员")]
        Member = 2,

        /// <summary>
        /// 指定客户等级
        /// </summary>
        [Description("指定等级")]
        Level = 3,
    }
}
