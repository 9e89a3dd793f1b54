using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 交班状态
    /// </summary>
    [Description("交班状态")]
    public enum EShiftsFlowingState
    {
        /// <summary>
        /// 已签到
        /// </summary>
        [Description("已签到")]
        SignIn = 1,

        /// <summary>
        /// 已交班
        /// </summary>
        [Description("已交班")]
        HandPass = 2,

        /// <summary>
        /// 未签到
        /// </summary>
        [Description("未签到")]
        NoSignIn = 3
    }
}
