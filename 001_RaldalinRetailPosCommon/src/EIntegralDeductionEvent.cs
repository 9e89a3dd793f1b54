using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 积分抵现事件类型
    /// </summary>
    public enum EIntegralDeductionEvent
    {
        /// <summary>
        /// 积分抵现
        /// </summary>
        [Description("积分抵现")]
        DCash = 1
    }
}
