using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 会员状态
    /// <remarks>
    /// H1增加远程枚举值，由于远程的已经确认，所以只能添加新的値
    /// </remarks>
    /// </summary>
    [Description("会员状态")]
    public enum EMemberState
    {
        /// <summary>
        /// 冻结
        /// </summary>
        [Description("冻结")]
        Frozen = 0,

        /// <summary>
        /// 正常 
        /// </summary>
        [Description("正常")]
        Normal = 1,
    }
}
