/*
 * Tells whether a product variant row is a specification (0) or a package (1).
 */
using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 商品规格类型
    /// </summary>
    public enum EProductSkuType
    {
        [Description("规格")]
        Sku = 0,

        [Description("包装")]
        Pack = 1
    }
}
