using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 扫码上架状态
    /// </summary>
    [Description("扫码上架状态")]
    public enum EPutaway
    {
        /// <summary>
        /// 上架
        /// </summary>
        [Description("上架")]
        Putaway = 1,

        /// <summary>
        /// 下架
        /// </summary>
        [Description("下架")]
        SoldOut = 0
    }
}
