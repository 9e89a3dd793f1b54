using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 保质期单位
    /// </summary>
    [Description("保质期单位")]
    public enum ExpirationDateUnit
    {
        /// <summary>
        /// 小时
        /// </summary>
        [Description("小时")]
        Hour = 0,

        /// <summary>
        /// 天
        /// </summary>
        [Description("天")]
        Day = 1,

        /// <summary>
        /// 月
        /// </summary>
        [Description("月")]
        Month = 2,

        /// <summary>
        /// 年
        /// </summary>
        [Description("年")]
        Year = 3
    }
}
