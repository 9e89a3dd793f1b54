using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 商品数据来源
    /// </summary>
    [Description("商品来源")]
    public enum EProductSoure
    {
        /// <summary>
        /// 商户建立的商品
        /// </summary>
        [Description("商户商品")]
        Company = 0,
        /// <summary>
        /// 门店建立的商品
        /// </summary>
        [Description("门店商品")]
        Store = 1
    }
}
