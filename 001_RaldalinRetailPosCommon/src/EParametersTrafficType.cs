using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 参数业务类型
    /// </summary>
    [Description("系统参数业务类型")]
    public enum EParametersTrafficType
    {
        /// <summary>
        /// 系统
        /// </summary>
        [Description("系统模块")]
        System = 1,

        /// <summary>
        /// 公共
        /// </summary>
        [Description("公共模块")]
        Common = 2,

        /// <summary>
        /// 销售
        /// </summary>
        [Description("销售模块")]
        Sale = 3,

        /// <summary>
        /// 采购
        /// </summary>
        [Description("采购模块")]
        Purchase = 4,

        /// <summary>
        /// 商品
        /// </summary>
        [Description("商品模块")]
        Product = 5,

        /// <summary>
        /// 库存
        /// </summary>
        [Description("库存模块")]
        Stock = 6,

        /// <summary>
        /// 会员
        /// </summary>
        [Description("会员模块")]
        Vip = 7,
    }
}
