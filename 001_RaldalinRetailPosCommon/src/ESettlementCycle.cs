using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 结算周期
    /// </summary>
    [Description("结算周期")]
    public enum ESettlementCycle
    {
        /// <summary>
        /// 结算方式D0
        /// </summary>
        [Description("D0")]
        D0 = 0,

        /// <summary>
        /// 结算方式T1
        /// </summary>
        [Description("T1")]
        T1 = 1,

        /// <summary>
        /// 结算方式T0
        /// </summary>
        [Description("T0")]
        T0 = 2,

        /// <summary>
        /// 结算方式D1
        /// </summary>
        [Description("D1")]
        D1 = 3
    }
}
