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
        /// The program ships no picture of its own, so goods without one show none.
        /// </summary>
        public static ImageSource DefaultProductImage => null;

        /// <summary>
        /// The picture at an absolute URL (loaded in the background), else the given default.
        /// </summary>
        public static ImageSource GetRemoteImage(string url, ImageSource defaultImage = null)
        {
            if (!Uri.TryCreate(url, UriKind.Absolute, out Uri uri))
                return defaultImage ?? DefaultProductImage;
            return new BitmapImage(uri);
        }
    }
}
