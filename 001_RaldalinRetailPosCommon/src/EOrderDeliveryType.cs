using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 订单配送方式
    /// </summary>
    [Description("配送方式")]
    public enum EOrderDeliveryType
    {
        /// <summary>
        /// 自提
        /// </summary>
        [Description("到店自提")]
        SelfMention = 1,

        /// <summary>
        /// 快递（一般是线上选择的配送方式）
        /// </summary>
        [Description("配送上门")]
        Delivery = 2,
    }
}
