using Raldalin.RetailPos.Common.Enums;
using System;
using System.Globalization;
using System.Windows.Data;

namespace Raldalin.RetailPos.Style
{
    /// <summary>
    /// Gives the short label for a PayType; keep it in step with Paytype2TitleWord.
    /// </summary>
    public class Paytype2Word : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-PayType value throws on unboxing.
            switch ((PayType)value)
            {
                case PayType.ALIPAY: return "支付宝";
                case PayType.WX: return "微信";
                case PayType.UNIONPAY: return "银行卡";
                case PayType.CASH: return "现金";
                case PayType.GIFT_CARD: return "购物卡";
                case PayType.GIFT_VOUCHER: return "抵用券";
                case PayType.MEMBER_PAY: return "电子会员";
                case PayType.UNION_QR_PAY: return "银联码";
                // Unlisted pay types are labelled as cash, so a new PayType needs its own case
                // here.
                default: return "现金";
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Labels cannot be mapped back to a PayType, so this binding must stay one-way.
            throw new NotSupportedException();
        }
    }
}
