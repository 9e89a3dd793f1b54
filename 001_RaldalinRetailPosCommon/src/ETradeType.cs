using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 收支类型
    /// </summary>
    [Description("收支类型")]
    public enum ETradeType
    {
        /// <summary>
        /// 支出
        /// </summary>
        [Description("支出")]
        Expenditure = 0,

        /// <summary>
        /// 收入
        /// </summary>
        [Description("收入")]
        Income = 1
    }
}
