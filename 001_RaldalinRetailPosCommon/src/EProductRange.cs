using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 商品范围
    /// </summary>
    [Description("使用商品范围")]
    public enum EProductRange
    {
        /// <summary>
        /// 所有商品
        /// </summary>
        [Description("全部商品")]
        All = 1,

        /// <summary>
        /// 指定商品
        /// </summary>
        [Description("指定商品")]
        Product = 2,

        /// <summary>
        /// 指定类别
        /// </summary>
        [Description("指定类别")]
        Category = 3
    }
}
