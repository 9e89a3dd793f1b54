/*
 * Chooses a tip icon for a shopping-cart line by mapping its CartItemType to a BitmapImage held in
 * the application's resources. Types without a case yield null, and ConvertBack also returns null.
 */
using Raldalin.RetailPos.Common.Enums;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Raldalin.RetailPos.Style
{
    public class ShopCartImage : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The unboxing cast throws on a null or non-CartItemType value.
            switch ((CartItemType)value)
            {
                case CartItemType.Change: return this.StringToBitmapImage("Change");
                case CartItemType.Gift: return this.StringToBitmapImage("Gift");
                case CartItemType.Special: return this.StringToBitmapImage("Special");
                case CartItemType.Discount: return this.StringToBitmapImage("Discount");
                case CartItemType.Replace: return this.StringToBitmapImage("Replace");
                // Adjust (a re-priced line) uses the "Adjust" icon.
                case CartItemType.Adjust: return this.StringToBitmapImage("Adjust");
                case CartItemType.Preferential: return this.StringToBitmapImage("Preferential");
                case CartItemType.Repurchase: return this.StringToBitmapImage("Repurchase");
                case CartItemType.Give: return this.StringToBitmapImage("Give");
                default: return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }

        /// <summary>
        /// Builds the resource key by prefixing the name, so "Gift" becomes "Images.Tip.Gift".
        /// Application.Current must be set. FindResource throws when the key is missing, and the
        /// as-cast yields null when the resource is not a BitmapImage.
        /// </summary>
        private BitmapImage StringToBitmapImage(String value)
        {
            return Application.Current.FindResource("Images.Tip." + value) as BitmapImage;
        }
    }
}
