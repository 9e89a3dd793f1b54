using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 门店类型
    /// </summary>
    [Description("门店类型")]
    public enum EStoreType
    {
        /// <summary>
        /// 直营店
        /// </summary>
        [Description("直营店")]
        DirectShop = 1,

        /// <summary>
        /// 加盟店
        /// </summary>
        [Description("加盟店")]
        JoinInShop = 2,

        /// <summary>
        /// 仓库
        /// </summary>
        [Description("仓库")]
        Warehouse = 3,

        /// <summary>
        /// 配送中心
        /// </summary>
        [Description("配送中心")]
        DistributionCentre = 4
    }
}
