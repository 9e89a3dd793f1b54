// Stands in for the BarcodeLib library (Barcode class), which the package registry does not
// serve: only the members PrintHelper uses, with the drawing handed to ZXing.Net.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using ZXing;
using ZXing.Common;
using ZXing.Rendering;

namespace BarcodeLib
{
    /// <summary>
    /// Draws a barcode into a bitmap. Set the properties, then call Encode.
    /// </summary>
    public class Barcode
    {
        /// <summary>
        /// BarcodeLib's default image width, in pixels; the bars are centred in it.
        /// </summary>
        private const int DefaultWidth = 300;

        public Color BackColor { get; set; } = Color.White;

        public Color ForeColor { get; set; } = Color.Black;

        /// <summary>
        /// When true, the encoded text is printed under the bars in LabelFont.
        /// </summary>
        public bool IncludeLabel { get; set; }

        public AlignmentPositions Alignment { get; set; } = AlignmentPositions.CENTER;

        public LabelPositions LabelPosition { get; set; } = LabelPositions.BOTTOMCENTER;

        /// <summary>
        /// Format of the image returned by Encode.
        /// </summary>
        public ImageFormat ImageFormat { get; set; } = ImageFormat.Jpeg;

        public Font LabelFont { get; set; } = new Font("Microsoft Sans Serif", 10, FontStyle.Bold);

        /// <summary>
        /// Image height in pixels.
        /// </summary>
        public int Height { get; set; } = 150;

        /// <summary>
        /// Encodes data as the given symbology and returns the drawn image, DefaultWidth wide and
        /// Height high. Text the symbology cannot encode throws, as in BarcodeLib.
        /// </summary>
        public Image Encode(TYPE type, string data)
        {
            if (string.IsNullOrEmpty(data)) throw new Exception("EENCODE-1: Input data not allowed to be blank.");

            var writer = new BarcodeWriter
            {
                Format = ToFormat(type),
                Options = new EncodingOptions
                {
                    Width = DefaultWidth,
                    Height = Height > 0 ? Height : 1,
                    Margin = 0,
                    PureBarcode = !IncludeLabel,
                },
                Renderer = new BitmapRenderer
                {
                    Background = BackColor,
                    Foreground = ForeColor,
                    TextFont = LabelFont,
                },
            };

            Bitmap bitmap = writer.Write(data);
            if (ImageFormat == null || ImageFormat.Guid == ImageFormat.MemoryBmp.Guid || ImageFormat.Guid == ImageFormat.Bmp.Guid)
            {
                return bitmap;
            }

            // Re-encoded so the returned image carries the asked format, as BarcodeLib's does.
            using (bitmap)
            {
                var stream = new System.IO.MemoryStream();
                bitmap.Save(stream, ImageFormat);
                stream.Position = 0;
                return Image.FromStream(stream);
            }
        }

        private static BarcodeFormat ToFormat(TYPE type)
        {
            switch (type)
            {
                case TYPE.CODE128:
                    return BarcodeFormat.CODE_128;
                default:
                    throw new NotSupportedException("EENCODE-2: Unsupported encoding type " + type + ".");
            }
        }
    }
}
