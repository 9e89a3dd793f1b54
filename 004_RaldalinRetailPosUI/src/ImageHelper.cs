using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// Product pictures for the views: the picture at the address the back office gives, or a default one.
    /// </summary>
    public static class ImageHelper
    {
        /// <summary>
        /// The picture of a product that has none (the program ships none: null shows no picture).
        /// </summary>
        public static ImageSource DefaultProductImage { get; set; }

        /// <summary>
        /// The picture at an absolute address (WPF downloads it as it is shown), else defaultImage, else DefaultProductImage.
        /// </summary>
        public static ImageSource GetRemoteImage(string url, ImageSource defaultImage = null) =>
            Uri.TryCreate(url, UriKind.Absolute, out var uri) ? new BitmapImage(uri) : defaultImage ?? DefaultProductImage;
    }
}
