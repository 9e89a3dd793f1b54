/*
 * Converts a PayType into a Chinese payment-collection title for one-way WPF bindings. Any value
 * without its own case gets the Cash title, and converting back always throws.
 */
using Raldalin.RetailPos.Common.Enums;
using System;
using System.Globalization;
using System.Windows.Data;

namespace Raldalin.RetailPos.Style
{
    public class Paytype2TitleWord : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The unboxing cast throws if the bound value is null or not a boxed PayType, so the
            // source property must be of type PayType.
            switch ((PayType)value)
            {
                case PayType.Alipay: return "支付宝收款";
                case PayType.Wxpay: return "微信收款";
                case PayType.YlCardpay: return "银行卡收款";
                case PayType.Cash: return "现金收款";
                case PayType.Shoppay: return "购物卡收款";
                case PayType.Voucher: return "抵用券收款";
                case PayType.Memberpay: return "电子会员收款";
                case PayType.YlCodepay: return "银联码收款";
                default: return "现金收款";
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
