using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// ERP来源
    /// </summary>
    [Description("ERP设备类型")]
    public enum EErpMachineType
    {
        /// <summary>
        /// 无
        /// </summary>
        [Description("无平台来源")]
        None = EMachineType.None,

        /// <summary>
        /// APP
        /// </summary>
        [Description("APP")]
        APP = EMachineType.APP,

        /// <summary>
        /// 门店PC
        /// </summary>
        [Description("门店PC")]
        PC = EMachineType.PC,

        /// <summary>
        /// 后台
        /// </summary>
        [Description("后台")]
        WEB = EMachineType.WEB,

        /// <summary>
        /// POS
        /// </summary>
        [Description("智能机")]
        POS = EMachineType.POS,

        /// <summary>
        /// 小程序
        /// </summary>
        [Description("小程序")]
        SmallApp = EMachineType.SmallApp,

        /// <summary>
        /// 扫码设备
        /// </summary>
        [Description("扫码设备")]
        ScanCode = EMachineType.SimpleEquipment
    }
}
