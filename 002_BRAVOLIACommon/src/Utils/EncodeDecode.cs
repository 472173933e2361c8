using System;
using System.Text;
using System.Web;

namespace BRAVOLIA.Common.Utils
{
    /// <summary>
    /// 编码解码类
    /// </summary>
    public class EncodeDecode
    {
        /// <summary>
        /// Base64解码（UTF-8）
        /// </summary>
        public static string Base64Decode(string str)
        {
            // Invalid Base64 throws a FormatException.
            return Encoding.UTF8.GetString(Convert.FromBase64String(str));
        }

        /// <summary>
        /// URL解码（UTF-8）
        /// </summary>
        public static string UrlDecode(string str)
        {
            // Decodes as UTF-8 and turns '+' into a space.
            return HttpUtility.UrlDecode(str);
        }
    }
}
