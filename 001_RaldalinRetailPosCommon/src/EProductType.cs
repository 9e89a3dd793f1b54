/*
 * Classifies products as standard, weighed, quick or combined; standard is 0, so it is the default
 * value.
 */
using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 商品类型
    /// </summary>
    [Description("商品类型")]
    public enum EProductType
    {
        [Description("标准商品")]
        Standard = 0,

        [Description("称重商品")]
        Weighting = 1,

        /// <summary>
        /// The member name speaks of no barcode, while its label reads quick product.
        /// </summary>
        [Description("快捷商品")]
        NoBarcode = 2,

        [Description("组合商品")]
        Group = 3
    }
}
