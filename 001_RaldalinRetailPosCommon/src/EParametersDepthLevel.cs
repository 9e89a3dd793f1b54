using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 参数深度
    /// </summary>
    [Description("系统参数深度")]
    public enum EParametersDepthLevel
    {
        /// <summary>
        /// 商户
        /// </summary>
        [Description("商户级")]
        Company = 1,

        /// <summary>
        /// 门店
        /// </summary>
        [Description("门店级")]
        Store = 2,
    }
}
