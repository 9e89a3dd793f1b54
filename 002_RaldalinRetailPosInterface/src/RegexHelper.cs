using System.Text.RegularExpressions;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// Input checks for the PreviewTextInput handlers, which set e.Handled to the result: the
    /// IsMatch* methods return true when the typed text must be REJECTED.
    /// </summary>
    public static class RegexHelper
    {
        private static readonly Regex NotDigit = new Regex("[^0-9]");
        private static readonly Regex NotDecimal = new Regex("[^0-9.]");
        private static readonly Regex NotMinusDecimal = new Regex("[^0-9.\\-]");

        /// <summary>
        /// 整数输入：true when the text holds anything other than the digits 0-9.
        /// </summary>
        public static bool IsMatchInt(string text)
        {
            return string.IsNullOrEmpty(text) || NotDigit.IsMatch(text);
        }

        /// <summary>
        /// 小数输入：true when the text holds anything other than digits and ".", or a second
        /// "." would be typed into oldText that already has one.
        /// </summary>
        public static bool IsMatchDecimal(string text, string oldText)
        {
            if (string.IsNullOrEmpty(text) || NotDecimal.IsMatch(text)) return true;

            return text.Contains(".") && (oldText ?? string.Empty).Contains(".");
        }

        /// <summary>
        /// 可负小数输入：as IsMatchDecimal, and "-" is allowed too, once; where the minus may go
        /// (first place only) the caller checks from the caret.
        /// </summary>
        public static bool IsMatchMinusDecimal(string text, string oldText)
        {
            if (string.IsNullOrEmpty(text) || NotMinusDecimal.IsMatch(text)) return true;

            string old = oldText ?? string.Empty;
            if (text.Contains(".") && old.Contains(".")) return true;
            return text.Contains("-") && old.Contains("-");
        }

        /// <summary>
        /// 匹配指定字节：true when pattern appears as one unbroken run anywhere in buffer, for
        /// example {0x03,0x04,0x10} in a scale frame. An empty pattern or a null array matches
        /// nothing.
        /// </summary>
        public static bool IsMatchAppointByte(byte[] buffer, byte[] pattern)
        {
            if (buffer == null || pattern == null || pattern.Length == 0 || pattern.Length > buffer.Length) return false;

            for (int start = 0; start <= buffer.Length - pattern.Length; start++)
            {
                int i = 0;
                while (i < pattern.Length && buffer[start + i] == pattern[i]) i++;
                if (i == pattern.Length) return true;
            }
            return false;
        }
    }
}
