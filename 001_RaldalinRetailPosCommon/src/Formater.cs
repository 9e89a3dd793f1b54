/*
 * Static helpers that turn values into display and request text: date and time stamps, a
 * brace-stripped string form, comma lists, hotkey labels and width-limited captions. Shorter uses
 * GetStringLength, which weighs each non-ASCII character as two, to decide where to cut.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;
using System.Windows.Input;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 通用格式化助手
    /// </summary>
    public class Formater
    {
        /// <summary>
        /// 获取JSON数据的内容
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string GetJsonArrayString(object obj)
        {
            string strArray = obj.ToString();
            // Only the outer pair is removed, and only when both ends match: "{a:1}" becomes "a:1"
            // and "{}" becomes empty. A null obj throws before this check.
            if (strArray.StartsWith("{") && strArray.EndsWith("}"))
            {
                strArray = strArray.Substring(1, strArray.Length - 2);
            }
            return strArray;
        }
        /// <summary>
        /// 当前日期时间
        /// </summary>
        public static string CurrentDateTime { get { return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); } }
        /// <summary>
        /// 当前日期
        /// </summary>
        public static string CurrentDate { get { return DateTime.Now.ToString("yyyy-MM-dd"); } }
        /// <summary>
        /// 当前时间
        /// </summary>
        public static string CurrentTime { get { return DateTime.Now.ToString("HH:mm:ss"); } }
        /// <summary>
        /// 合并字符串
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string NamePlusValue(string name, string value) { return "&" + name + "=" + value; }
        /// <summary>
        /// 获取日期部分
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetDateSection(string value)
        {
            // Null or empty input comes back unchanged, as does text that Convert.ToDateTime
            // cannot parse under the current culture. Otherwise any time part is dropped.
            if (string.IsNullOrEmpty(value)) return value;
            try
            {
                return Convert.ToDateTime(value).ToString("yyyy-MM-dd");
            }
            catch
            {
                return value;
            }
        }
        /// <summary>
        /// GetListString
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static string GetListString(List<string> list)
        {
            var joined = "";
            foreach (var item in list)
            {
                joined += (item + ",");
            }
            // Each item adds a trailing comma, which is cut here: items a and b give "a,b", and an
            // empty list yields "". A single empty item gives ",", whose length of 1 is not
            // trimmed.
            if (joined.Length > 1)
            {
                joined = joined.Substring(0, joined.Length - 1);
            }
            return joined;
        }
        /// <summary>
        /// 获取快捷键
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetHotKeyString(Key key)
        {
            return "(" + key.ToString() + ")";
        }
        /// <summary>
        /// GetDateTimeSection
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetDateTimeSection(DateTime? value)
        {
            // A null value makes .Value throw, and the catch turns that into an empty string.
            try
            {
                var time = value.Value;
                return time.ToString("yyyy-MM-dd HH:mm:ss");
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// 获取字符串（末尾加...）
        /// </summary>
        /// <param name="str"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static String Shorter(String str, int length = 8)
        {
            try
            {
                var count = GetStringLength(str);
                if (count <= length) return str;
                // With length 8, ten ASCII letters weigh 10 and keep 8 letters plus "...". Six
                // Chinese characters weigh 12, which exceeds their character count of 6, so only
                // length / 2 = 4 characters are kept to hold the visible width near the limit.
                return count > str.Length ? str.Substring(0, length / 2) + "..." : str.Substring(0, length) + "...";
            }
            catch
            {
                // A null str fails inside GetStringLength and is returned as null.
                return str;
            }
        }
        /// <summary>
        /// 计算字符串长度(包含中文时的)
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static int GetStringLength(String str)
        {
            if (str.Equals(string.Empty)) return 0;
            int len = 0;
            ASCIIEncoding ascii = new ASCIIEncoding();
            byte[] bytes = ascii.GetBytes(str);
            for (int i = 0; i <= bytes.Length - 1; i++)
            {
                // ASCIIEncoding writes "?" (63) for every character outside ASCII, so each such
                // character counts twice. A literal "?" in the input also counts twice.
                if (bytes[i] == 63) len++;
                len++;
            }
            return len;
        }
    }
}
