/*
 * Makes QR codes for WPF. GeneratorQR draws the text as a QR bitmap. BitmapToBitmapImage turns a
 * GDI+ bitmap into a frozen WPF image by writing it out as PNG bytes in memory.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Media.Imaging;
using QRCoder;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 二维码生成
    /// </summary>
    public static class QrCoderHelper
    {
        /// <summary>
        /// 生成二维码图片
        /// </summary>
        public static Bitmap GeneratorQR(string text)
        {
            using (var generator = new QRCodeGenerator())
            using (var data = generator.CreateQrCode(text, QRCodeGenerator.ECCLevel.Q))
            using (var code = new QRCode(data))
            {
                // Error correction level Q, 10 pixels per module; the generator and the code data
                // are disposed, and the caller owns the returned bitmap.
                return code.GetGraphic(10);
            }
        }

        /// <summary>
        /// Bitmap 转 WPF 图片
        /// </summary>
        public static BitmapImage BitmapToBitmapImage(Bitmap bitmap)
        {
            using (var stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                stream.Position = 0;
                var image = new BitmapImage();
                image.BeginInit();
                // OnLoad reads the whole stream during EndInit, so the image stays usable after
                // the using block disposes the stream.
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.StreamSource = stream;
                image.EndInit();
                image.Freeze();
                return image;
            }
        }
    }
}
