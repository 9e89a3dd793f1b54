using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 数据来源
    /// </summary>
    [Description("数据来源")]
    public enum ETradeSource
    {
        /// <summary>
        /// 未知
        /// </summary>
        [Description("未知")]
        Unknown = 0,

        /// <summary>
        /// 手机APP
        /// </summary>
        [Description("手机APP")]
        MobileApp = 1,

        /// <summary>
        /// 台卡
        /// </summary>
        [Description("台卡")]
        Decca = 2,

        /// <summary>
        /// 门店POS
        /// </summary>
        [Description("门店POS")]
        StorePos = 3,

        /// <summary>
        /// 合作伙伴
        /// </summary>
        [Description("合作伙伴")]
        Partner = 4,

        /// <summary>
        /// 智能POS
        /// </summary>
        [Description("智能POS")]
        SmartPos = 5,

        /// <summary>
        /// 电子立牌
        /// </summary>
        [Description("电子立牌")]
        ElectronicLicensing = 6,

        /// <summary>
        /// 简易设备
        /// </summary>
        [Description("简易设备")]
        EasyEquipment = 7,

        /// <summary>
        /// PC收银插件
        /// </summary>
        [Description("PC收银插件")]
        PcPlugin = 8,

        /// <summary>
        /// 网站支付
        /// </summary>
        [Description("网站支付")]
        WebPay = 9
    }
}
