using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 订单操作退换货
    /// </summary>
    [Description("退换货类型")]
    public enum EOrderChangingOrRefundingRecordType
    {
        /// <summary>
        /// 退货
        /// </summary>
        [Description("退货")]
        FullRefund = 8,

        /// <summary>
        /// 换货
        /// </summary>
        [Description("换货")]
        AllExchangeAPurchase = 9,
    }
}
