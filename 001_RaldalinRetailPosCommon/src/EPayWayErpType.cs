using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 支付方式ERP自有类型枚举
    /// </summary>
    [Description("ERP自有支付方式枚举")]
    public enum EPayWayErpType
    {
        /// <summary>
        /// 无
        /// </summary>
        [Description("无")]
        None = 0,
        /// <summary>
        /// 会员钱包
        /// </summary>
        [Description("会员钱包")]
        Member = 1,
        /// <summary>
        /// 购物卡
        /// </summary>
        [Description("购物卡")]
        ShoppingCar = 2,
        /// <summary>
        /// 现金
        /// </summary>
        [Description("现金")]
        Money = 3
    }
}
