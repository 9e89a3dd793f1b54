using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 会员来源渠道
    /// </summary>
    [Description("会员来源渠道")]
    public enum EMemberSourceChannel
    {
        /// <summary>
        /// 平台自注册
        /// </summary>
        [Description("平台自注册")]
        plat = 1,

        /// <summary>
        /// 第三方导入
        /// </summary>
        [Description("第三方导入")]
        Third = 2,

        /// <summary>
        /// POS
        /// </summary>
        [Description("门店POS")]
        PCPos = 3,

        /// <summary>
        /// 商户平台
        /// </summary>
        [Description("商户平台")]
        Company = 4,

        /// <summary>
        /// 小程序注册
        /// </summary>
        [Description("小程序注册")]
        MiniAPP = 5,

        /// <summary>
        /// APP注册
        /// </summary>
        [Description("APP注册")]
        APP = 6
    }
}
