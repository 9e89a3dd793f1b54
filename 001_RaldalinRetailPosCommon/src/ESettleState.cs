using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 结算状态
    /// <remarks>
    /// <para>只有银联的才会发起代发，然后入账</para>
    /// </remarks>
    /// </summary>
    [Description("结算状态")]
    public enum ESettleState
    {
        /// <summary>
        /// 未发起代发
        /// </summary>
        [Description("未代发")]
        NoSend = 0,

        /// <summary>
        /// 代发中
        /// </summary>
        [Description("代发中")]
        Sending = 1,

        /// <summary>
        /// 结算成功
        /// </summary>
        [Description("已结算")]
        SendSuccess = 2,

        /// <summary>
        /// 线下记账
        /// </summary>
        [Description("线下记账")]
        OffLine = 3
    }
}
