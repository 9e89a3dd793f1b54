using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 秤型号
    /// </summary>
    [Description("秤型号")]
    public enum ScaleType
    {
        /// <summary>
        /// 无
        /// </summary>
        [Description("无")]
        None = -1,

        /// <summary>
        /// 顶尖PBX电子秤
        /// </summary>
        [Description("顶尖PBX电子秤")]
        PBX = 0,

        /// <summary>
        /// 通用型电子秤
        /// </summary>
        [Description("通用型电子秤")]
        Custom = 1
    }
}
