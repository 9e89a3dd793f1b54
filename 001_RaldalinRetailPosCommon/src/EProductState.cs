using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 商品状态
    /// </summary>
    [Description("特价明细商品活动状态")]
    public enum EProductState
    {
        /// <summary>
        /// 禁用
        /// </summary>
        [Description("禁用")]
        NotOpening = 0,

        /// <summary>
        /// 启用
        /// </summary>
        [Description("启用")]
        Opening = 1
    }
}
