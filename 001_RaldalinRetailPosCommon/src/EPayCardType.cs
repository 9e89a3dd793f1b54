using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 交易类型
    /// </summary>
    [Description("交易卡类型")]
    public enum EPayCardType
    {
        /// <summary>
        /// 未知
        /// </summary>
        [Description("未知")]
        Unknown = 0,

        /// <summary>
        /// 借记卡
        /// </summary>
        [Description("借记卡")]
        DebitCard = 1,

        /// <summary>
        /// 贷记卡
        /// </summary>
        [Description("贷记卡")]
        CreditCard = 2,

        /// <summary>
        /// 花呗
        /// </summary>
        [Description("花呗")]
        AntCreditAay = 3,

        /// <summary>
        /// 其他
        /// </summary>
        [Description("其它")]
        Other = 4
    }
}
