namespace Raldalin.RetailPos.Common
{
    public enum EMemberShipCardType
    {
        //remark 1充值卡 2计次卡 3折扣卡 4礼品卡

        Recharge=1,
        /// <summary>
        /// Value 2.
        /// </summary>
        Count=2,
        /// <summary>
        /// Value 3.
        /// </summary>
        Discount=3,
        /// <summary>
        /// Value 4, described as a gift card in the remark above.
        /// </summary>
        Shopping = 4,
    }
}
