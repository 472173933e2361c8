using System.Security.Cryptography;
using System.Text;

namespace BRAVOLIA.Common.Utils
{
    /// <summary>
    /// 其它常用方法
    /// </summary>
    public class Other
    {
        /// <summary>
        /// MD5（UTF-8），32位小写十六进制
        /// </summary>
        public static string MD5(string str)
        {
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(str));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hash)
                {
                    // Lowercase hex, two digits per byte: 16 bytes give 32 characters. Comparisons
                    // with uppercase hex must ignore case.
                    sb.AppendFormat("{0:x2}", b);
                }
                return sb.ToString();
            }
        }
    }
}
