using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 换购明细商品类型
    /// </summary>
    [Description("换购明细商品类型")]
    public enum EChangeProductType
    {
        /// <summary>
        /// 活动商品
        /// </summary>
        [Description("活动商品")]
        Marketing = 1,

        /// <summary>
        /// 换购商品
        /// </summary>
        [Description("换购商品")]
        Change = 2
    }
}
