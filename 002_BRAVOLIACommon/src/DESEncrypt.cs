using System;
using System.Security.Cryptography;
using System.Text;

namespace BRAVOLIA.Common
{
    /// <summary>
    /// DES加密/解密类。密文为十六进制大写字符串，可直接放入Cookie和URL。
    /// </summary>
    public class DESEncrypt
    {
        /// <summary>
        /// Encrypt and Decrypt must be given the same key, so changing this makes every value that
        /// was encrypted with it unreadable.
        /// </summary>
        private const string DefaultKey = "BRAVOLIA";

        /// <summary>
        /// 加密
        /// </summary>
        public static string Encrypt(string Text)
        {
            return Encrypt(Text, DefaultKey);
        }

        /// <summary>
        /// 加密数据
        /// </summary>
        public static string Encrypt(string Text, string sKey)
        {
            using (DESCryptoServiceProvider des = CreateDes(sKey))
            using (ICryptoTransform transform = des.CreateEncryptor())
            {
                byte[] inputByteArray = Encoding.UTF8.GetBytes(Text);
                byte[] result = transform.TransformFinalBlock(inputByteArray, 0, inputByteArray.Length);
                StringBuilder ret = new StringBuilder();
                foreach (byte b in result)
                {
                    // Two uppercase hex digits per byte, so the text has even length, twice the
                    // byte count. Decrypt reads it back two characters at a time.
                    ret.AppendFormat("{0:X2}", b);
                }
                return ret.ToString();
            }
        }

        /// <summary>
        /// 解密
        /// </summary>
        public static string Decrypt(string Text)
        {
            return Decrypt(Text, DefaultKey);
        }

        /// <summary>
        /// 解密数据，密文不合法时抛出异常
        /// </summary>
        public static string Decrypt(string Text, string sKey)
        {
            // An odd trailing character is dropped. A non-hex pair makes Convert.ToByte throw, and
            // a wrong key usually fails the padding check in TransformFinalBlock.
            byte[] inputByteArray = new byte[Text.Length / 2];
            for (int x = 0; x < inputByteArray.Length; x++)
            {
                inputByteArray[x] = Convert.ToByte(Text.Substring(x * 2, 2), 16);
            }
            using (DESCryptoServiceProvider des = CreateDes(sKey))
            using (ICryptoTransform transform = des.CreateDecryptor())
            {
                return Encoding.UTF8.GetString(transform.TransformFinalBlock(inputByteArray, 0, inputByteArray.Length));
            }
        }

        /// <summary>
        /// Encrypt and Decrypt both build their cipher here, so key and IV always match between
        /// them.
        /// </summary>
        private static DESCryptoServiceProvider CreateDes(string sKey)
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(sKey));
                // The MD5 hash is written as uppercase hex with the dashes removed, e.g. "A1-B2-…"
                // becomes "A1B2…". Its first 8 characters give the 8 key bytes DES needs.
                byte[] key = Encoding.ASCII.GetBytes(BitConverter.ToString(hash).Replace("-", "").Substring(0, 8));
                des.Key = key;
                des.IV = key;
            }
            return des;
        }
    }
}
