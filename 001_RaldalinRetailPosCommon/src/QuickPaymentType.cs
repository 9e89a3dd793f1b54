/*
 * Card-swipe (1) or code-scan (2) payment; no member has the value 0.
 */
namespace Raldalin.RetailPos.Common
{
    public enum QuickPaymentType
    {
        刷卡交易 = 1,
        扫码交易 = 2
    }
}
