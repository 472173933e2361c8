/*
 * Builds a signed query string for a video platform API, sends it as a GET request and returns the
 * raw response text.
 */
using BRAVOLIA.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;

namespace PageCommon
{
    /// <summary>
    ///  评课视频视频平台
    ///  将采用后台获取API,实现添加视频、播放视频操作。
    /// </summary>
    public class LIVEbokeccHelper
    {
        /// <summary>
        /// 用户唯一标识
        /// </summary>
        public static string userid = "YOUR_BOKECC_USERID";

        public static string GetUrl(string apiURL, Dictionary<string, string> param)
        {
            // userid is added to the caller's dictionary, so passing the same dictionary to a
            // second call throws on the duplicate key.
            param.Add("userid", userid);
            //参数排序
            IOrderedEnumerable<KeyValuePair<string, string>> objDicArrar = param.OrderBy(objDic => objDic.Key);

            //拼接
            string json = string.Empty;
            foreach (KeyValuePair<string, string> item in objDicArrar)
            {
                // Values are URL-encoded with the percent escapes upper-cased, so a b/c becomes
                // a+b%2Fc.
                json += "&" + item.Key + "=" + Regex.Replace(HttpUtility.UrlEncode(item.Value), "%[0-9a-f]{2}", m => m.Value.ToUpper());
            }

            if (json.Length > 0)
            {
                json = json.Remove(0, 1);
            }

            string salt = "YOUR_BOKECC_API_SALT";

            string time = GetTimestamp();

            // The hash covers the sorted query, time and salt. Only time and hash are appended to
            // the URL; the salt is never sent.
            string hash = json + "&time=" + time + "&salt=" + salt;

            hash = BRAVOLIA.Common.Utils.Other.MD5(hash);

            string url = apiURL + "?" + json + "&time=" + time + "&hash=" + hash;

            string getData = HttpHelper.GetJson(url);
            string pareRets = getData;
            return pareRets;
        }


        /// <summary>
        /// 获取时时间戳
        /// </summary>
        /// <returns></returns>
        private static string GetTimestamp()
        {
            // Returns whole seconds since the Unix epoch in UTC, rounded by Convert.ToInt64.
            TimeSpan cha = (DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0));
            string t = Convert.ToInt64(cha.TotalSeconds).ToString();
            return t;
        }
    }
}
