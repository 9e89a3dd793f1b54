using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 云商品规格值类型
    /// </summary>
    [Description("云商品规格值类型")]
    public enum PlatProductSpecificationValueType
    {
        /// <summary>
        /// 普通
        /// </summary>
        [Description("普通")]
        Default = 1,

        /// <summary>
        /// 颜色
        /// </summary>
        [Description("颜色")]
        Color = 2
    }
}
