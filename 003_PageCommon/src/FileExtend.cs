using System;
using System.Web;
using System.IO;
using System.Text;

namespace PageCommon
{
    /// <summary>
    /// 文件处理助手
    /// </summary>
    public static class FileExtend
    {
        /// <summary>
        /// 读取txt文件，解决编码错乱问题
        /// </summary>
        /// <param name="path">txt地址</param>
        /// <returns>文件内容</returns>
        public static string ReadAllText(string path)
        {
            Byte[] fileContent = File.ReadAllBytes(path);
            // The byte-order mark is checked first and left out of the decode, so it never shows
            // up as a leading character in the result.
            if (fileContent.Length >= 3 && fileContent[0] == 0xef && fileContent[1] == 0xbb && fileContent[2] == 0xbf)
            {
                return Encoding.UTF8.GetString(fileContent, 3, fileContent.Length - 3);
            }
            else if (fileContent.Length >= 2 && fileContent[0] == 0xff && fileContent[1] == 0xfe)
            {
                return Encoding.Unicode.GetString(fileContent, 2, fileContent.Length - 2);
            }
            else if (fileContent.Length >= 2 && fileContent[0] == 0xfe && fileContent[1] == 0xff)
            {
                return Encoding.BigEndianUnicode.GetString(fileContent, 2, fileContent.Length - 2);
            }
            else
            {
                // Without a mark, decoding uses Encoding.Default, so the result depends on the
                // machine's code page.
                return Encoding.Default.GetString(fileContent);
            }
        }
    }
}
