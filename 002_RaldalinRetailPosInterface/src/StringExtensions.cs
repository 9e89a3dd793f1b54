using System.Text;

namespace Raldalin.RetailPos.Interface.Extensions
{
    /// <summary>
    /// Padding by printed width for fixed-width receipt columns, where a Chinese character takes
    /// two columns and a Latin one takes one.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// 右补齐：pads on the right until the text is totalWidth columns wide. The width of the
        /// text is its byte count in encoding (gb2312 gives 2 for a Chinese character, 1 for
        /// ASCII); with no encoding, each non-ASCII character counts 2. Text already as wide or
        /// wider is returned unchanged, never cut. Null is treated as "".
        /// </summary>
        public static string PadRightEx(this string str, int totalWidth, char paddingChar = ' ', Encoding encoding = null)
        {
            str = str ?? string.Empty;
            int padding = totalWidth - GetWidth(str, encoding);
            return padding > 0 ? str + new string(paddingChar, padding) : str;
        }

        /// <summary>
        /// 左补齐：as PadRightEx, with the padding put in front, so numbers line up on the right.
        /// </summary>
        public static string PadLeftEx(this string str, int totalWidth, char paddingChar = ' ', Encoding encoding = null)
        {
            str = str ?? string.Empty;
            int padding = totalWidth - GetWidth(str, encoding);
            return padding > 0 ? new string(paddingChar, padding) + str : str;
        }

        private static int GetWidth(string str, Encoding encoding)
        {
            if (encoding != null) return encoding.GetByteCount(str);

            int width = 0;
            foreach (char c in str)
            {
                width += c > 127 ? 2 : 1;
            }
            return width;
        }
    }
}
