using System;

namespace BRAVOLIA.Common
{
    /// <summary>
    /// 字符串操作类
    /// </summary>
    public class StringHelper
    {
        /// <summary>
        /// 分割字符串，空字符串返回空数组
        /// </summary>
        /// <param name="strContent">被分割的字符串</param>
        /// <param name="strSplit">分割符</param>
        public static string[] SplitString(string strContent, string strSplit)
        {
            // A null or empty input returns an empty array instead of one empty item.
            if (string.IsNullOrEmpty(strContent))
                return new string[0];
            // Empty entries are kept, so "a,,b" gives three items and a trailing separator adds a
            // trailing empty string.
            return strContent.Split(new string[] { strSplit }, StringSplitOptions.None);
        }
    }
}
