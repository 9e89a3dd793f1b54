using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 适用门店范围
    /// </summary>
    [Description("使用门店范围")]
    public enum EPromotionStoreRange
    {
        /// <summary>
        /// 所有门店
        /// </summary>
        [Description("全部门店")]
        All = 1,

        /// <summary>
        /// 指定门店
        /// </summary>
        [Description("指定门店")]
        Appoint = 2
    }
}
