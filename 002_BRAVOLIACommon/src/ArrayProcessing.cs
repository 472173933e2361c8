/*
 * Provides string array helpers. PadStringArray filters and truncates an array to a length range.
 * GetInArrayID does a linear search that returns the first matching index or -1. The InArray
 * overloads wrap that search, first splitting a delimited string through StringHelper.SplitString
 * when one is given. The two-argument GetInArrayID ignores case, while every InArray overload
 * without a case flag compares case-sensitively.
 */
using System;
using System.Data.SqlClient;

namespace BRAVOLIA.Common
{
    public class ArrayProcessing
    {
        #region PadStringArray 返回符合长度要求的字符串数组
        /// <summary>
        /// 返回符合长度要求的字符串数组
        /// </summary>
        /// <param name="strArray">需要检查的数组</param>
        /// <param name="minLength">下限长度，-1为不检查下限</param>
        /// <param name="maxLength">上限长度，超出部分被截去</param>
        /// <returns></returns>
        public static string[] PadStringArray(string[] strArray, int minLength, int maxLength)
        {
            int tempInt;
            // Reversed bounds are normalised, so min 5 with max 3 becomes min 3 with max 5.
            if (minLength > maxLength)
            {
                //如果下限大于上限则调换两变量的值
                tempInt = maxLength;
                maxLength = minLength;
                minLength = tempInt;
            }
            //合格数组长度
            int validLength = 0;
            for (int i = 0; i < strArray.Length; i++)
            {
                // The caller's array is changed in place: strings that are too short become null,
                // and strings that are too long are truncated. A minLength of -1 disables the
                // lower bound. Example with min 2, max 4: {"ab","abcdef","x"} becomes
                // {"ab","abcd",null}, validLength is 2, and the result is {"ab","abcd"}.
                if (minLength > -1 && strArray[i].Length < minLength)
                {
                    //如果当前字符串长度小于下限
                    strArray[i] = null;
                }
                else
                {
                    //如果当前长度大于上限则截取长度=上限的字符串
                    if (strArray[i].Length > maxLength) strArray[i] = strArray[i].Substring(0, maxLength);
                    validLength++;
                }
            }
            //填充验证后的数组
            string[] rtnStrArray = new string[validLength];

            // The copy keeps the original order and skips null and empty entries; j stops at the
            // counted length.
            for (int i = 0, j = 0; i < strArray.Length && j < rtnStrArray.Length; i++)
            {
                if (strArray[i] != null && strArray[i] != String.Empty)
                {
                    rtnStrArray[j] = strArray[i];
                    j++;
                }
            }
            return rtnStrArray;
        }
        #endregion PadStringArray - 返回符合长度要求的字符串数组
        #region GetArrayID 返回搜索到数组中的ID
        /// <summary>
        /// 返回搜索到数组中的ID
        /// </summary>
        /// <param name="strSearch">被搜索的元素</param>
        /// <param name="stringArray">用来搜索的数组</param>
        /// <param name="caseInsensetive">是否不区分大小写</param>
        /// <returns>如果没有搜索到，返回-1，否则返回相应的ID</returns>
        public static int GetInArrayID(string strSearch, string[] stringArray, bool caseInsensetive)
        {
            // The first match is returned, so with duplicates the lowest index wins. The
            // case-insensitive branch lowercases both sides using the current culture.
            for (int i = 0; i < stringArray.Length; i++)
            {
                if (caseInsensetive)
                {
                    if (strSearch.ToLower() == stringArray[i].ToLower()) return i;
                }
                else
                {
                    if (strSearch == stringArray[i]) return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// 返回搜索到数组中的ID
        /// </summary>
        /// <param name="strSearch">被搜索的元素</param>
        /// <param name="stringArray">用来搜索的数组</param>
        /// <returns>如果没有搜索到，返回-1，否则返回相应的ID</returns>
        public static int GetInArrayID(string strSearch, string[] stringArray)
        {
            // This overload always ignores case.
            return GetInArrayID(strSearch, stringArray, true);
        }

        /// <summary>
        /// 判断一个字符串是否存在于某一个数组中
        /// </summary>
        /// <param name="strSearch">字符串</param>
        /// <param name="stringArray">数组</param>
        /// <param name="caseInsensetive">是否不区分大小写</param>
        /// <returns>是否存在数组中</returns>
        public static bool InArray(string strSearch, string[] stringArray, bool caseInsensetive)
        {
            // A string counts as found for any index of 0 or above.
            return (GetInArrayID(strSearch, stringArray, caseInsensetive) >= 0 ? true : false);
        }
        /// <summary>
        /// 判断一个字符串是否存在于某一个数组中(区分大小写)
        /// </summary>
        /// <param name="str">字符串</param>
        /// <param name="stringarray">数组</param>
        /// <returns>是否存在数组中</returns>
        public static bool InArray(string str, string[] stringarray)
        {
            return InArray(str, stringarray, false);
        }
        /// <summary>
        /// 判断一个字符串是否存在于某一个数组中
        /// </summary>
        /// <param name="str">字符串</param>
        /// <param name="strarray">数组</param>
        /// <returns>是否存在数组中</returns>
        public static bool InArray(string str, string stringarray)
        {
            // Splits on "," and compares case-sensitively.
            return InArray(str, StringHelper.SplitString(stringarray, ","), false);
        }
        /// <summary>
        /// 判断一个字符串是否存在于某一个数组中
        /// </summary>
        /// <param name="str">字符串</param>
        /// <param name="strarray">被拆分成数组的字符串</param>
        /// <param name="strsplit">拆分的标志，可以为“，”“|”等</param>
        /// <returns></returns>
        public static bool InArray(string str, string stringarray, string strsplit)
        {
            return InArray(str, StringHelper.SplitString(stringarray, strsplit), false);
        }
        /// <summary>
        /// 判断一个字符串是否存在于某一个数组中
        /// </summary>
        /// <param name="str">字符串</param>
        /// <param name="strarray">被拆分成数组的字符串</param>
        /// <param name="strsplit">拆分的标志，可以为“，”“|”等</param>
        /// <param name="caseInsensetive">是否不区分大小写</param>
        /// <returns></returns>
        public static bool InArray(string str, string stringarray, string strsplit, bool caseInsensetive)
        {
            return InArray(str, StringHelper.SplitString(stringarray, strsplit), caseInsensetive);
        }

        #endregion GetArrayID - 返回搜索到数组中的ID
    }
}
