/*
 * Converts a PayType into a short Chinese payment-method name for one-way WPF bindings. Each name
 * is the matching Paytype2TitleWord title without its shared trailing word.
 */
using Raldalin.RetailPos.Common.Enums;
using System;
using System.Globalization;
using System.Windows.Data;

namespace Raldalin.RetailPos.Style
{
    public class Paytype2Word : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch ((PayType)value)
            {
                case PayType.Alipay: return "支付宝";
                case PayType.Wxpay: return "微信";
                case PayType.YlCardpay: return "银行卡";
                case PayType.Cash: return "现金";
                case PayType.Shoppay: return "购物卡";
                case PayType.Voucher: return "抵用券";
                case PayType.Memberpay: return "电子会员";
                case PayType.YlCodepay: return "银联码";
                // Values without their own case, such as a newly added enum member, show the Cash
                // name rather than an empty string.
                default: return "现金";
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
