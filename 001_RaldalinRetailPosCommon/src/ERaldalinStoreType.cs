using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 门店收银端消息队列推送类型0为被动拉取
    /// </summary>
    [Description("门店收银端消息队列推送类型")]
    public enum ERaldalinStoreType
    {
        /// <summary>
        /// 小程序订单
        /// </summary>
        [Description("小程序订单")]
        MiniAppOrder = 1

    }
}
