using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 订单账单类型
    /// </summary>
    [Description("账单类型")]
    public enum EOrderBillType
    {
        /// <summary>
        /// 正常
        /// </summary>
        [Description("正常")]
        Normal = 1,

        /// <summary>
        /// 挂账
        /// </summary>
        [Description("挂账")]
        Hang = 2,

        /// <summary>
        /// 免单
        /// </summary>
        [Description("免单")]
        NoMoney = 3,
        /// <summary>
        /// 解挂买断(发送时改为正常账单)
        /// </summary>
        [Description("解挂买断")]
        SaleOrderBuyout = 4
    }
}
