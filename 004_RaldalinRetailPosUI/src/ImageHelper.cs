using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 商品图片
    /// </summary>
    public static class ImageHelper
    {
        /// <summary>
        /// The picture of a product that has none. No picture ships with the program, so it is
        /// null and such a product shows no picture.
        /// </summary>
        public static ImageSource DefaultProductImage { get; } = null;

        /// <summary>
        /// The picture at an absolute address (http, https or a file), loaded in the background.
        /// No address, or one that is not absolute, gives defaultImage, or DefaultProductImage
        /// when none is given.
        /// </summary>
        public static ImageSource GetRemoteImage(string url, ImageSource defaultImage = null)
        {
            if (!Uri.TryCreate(url, UriKind.Absolute, out Uri uri))
                return defaultImage ?? DefaultProductImage;
            return new BitmapImage(uri);
        }
    }
}
