using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 设备来源
    /// </summary>
    public enum EMachineType
    {
        /// <summary>
        /// 无
        /// </summary>
        [Description("无平台来源")]
        None = 0,

        /// <summary>
        /// APP
        /// </summary>
        [Description("APP")]
        APP = 1,

        /// <summary>
        /// 门店PC
        /// </summary>
        [Description("门店PC")]
        PC = 2,

        /// <summary>
        /// 后台
        /// </summary>
        [Description("后台")]
        WEB = 3,

        /// <summary>
        /// POS
        /// </summary>
        [Description("智能机")]
        POS = 4,

        /// <summary>
        /// 小程序
        /// </summary>
        [Description("小程序")]
        SmallApp = 5,

        /// <summary>
        /// 简易设备
        /// </summary>
        [Description("简易设备")]
        SimpleEquipment = 6
    }
}
