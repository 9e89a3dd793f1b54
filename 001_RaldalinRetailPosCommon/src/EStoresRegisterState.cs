using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 门店类型
    /// </summary>
    [Description("门店类型")]
    public enum EStoresRegisterState
    {
        /// <summary>
        /// 未绑定
        /// </summary>
        [Description("未绑定")]
        Usable = 1,

        /// <summary>
        /// 停用
        /// </summary>
        [Description("停用")]
        Discontinue = 2,

        /// <summary>
        /// 注销
        /// </summary>
        [Description("注销")]
        Cancellation = 3,

        /// <summary>
        /// 启用
        /// </summary>
        [Description("启用")]
        Already = 4

    }
}
