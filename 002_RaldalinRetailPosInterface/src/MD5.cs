using System;
using System.Text;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// MD5 helper. Inside this namespace the name MD5 means this class, so the framework's hash
    /// class is written out in full.
    /// </summary>
    public static class MD5
    {
        /// <summary>
        /// MD5加密，输出Base64字符串
        /// Hashes the UTF-8 bytes of the text; the 16-byte hash comes back as 24 Base64
        /// characters, for example "" gives "1B2M2Y8AsgTpgAmY7PhCfg==". Null is hashed as "".
        /// </summary>
        public static string EncryptOutputBase64String(string text)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty));
                return Convert.ToBase64String(hash);
            }
        }
    }
}
