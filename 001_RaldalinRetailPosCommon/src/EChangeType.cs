using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 换购类型
    /// </summary>
    [Description("换购方式")]
    public enum EChangeType
    {
        /// <summary>
        /// 所有商品都可以享受优惠
        /// </summary>
        [Description("全部商品")]
        All = 0,

        /// <summary>
        /// 指定商品中的其中一个可以享受优惠
        /// </summary>
        [Description("其中一件")]
        One = 1

    }
}
