using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 门店状态
    /// </summary>
    [Description("门店状态")]
    public enum EStoreState
    {
        /// <summary>
        /// 营业中
        /// </summary>
        [Description("营业中")]
        Operations = 1,

        /// <summary>
        /// 已关停
        /// </summary>
        [Description("已关停")]
        Close = 2
    }
}
