using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 入库单类型
    /// </summary>
    [Description("入库单类型")]
    public enum EStockInSource
    {
        /// <summary>
        /// 其他
        /// </summary>
        [Description("其他")]
        Other = 0,

        /// <summary>
        /// 组合入库
        /// </summary>
        [Description("组合入库")]
        Group = 1,
    }
}
