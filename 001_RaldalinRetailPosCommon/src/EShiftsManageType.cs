using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 班次类型
    /// </summary>
    [Description("班次类型")]
    public enum EShiftsManageType
    {
        /// <summary>
        /// 全天班
        /// </summary>
        [Description("全天班")]
        AllDay = 0,

        /// <summary>
        /// 上午班
        /// </summary>
        [Description("班次A")]
        MorningShift = 1,

        /// <summary>
        /// 下午班
        /// </summary>
        [Description("班次B")]
        AfternoonShift = 2,

        /// <summary>
        /// 晚上班
        /// </summary>
        [Description("班次C")]
        EveningShift = 3,

        /// <summary>
        /// 夜班
        /// </summary>
        [Description("班次D")]
        NightShift = 4
    }
}
