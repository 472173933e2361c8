/*
 * Calls the WeChat public-account API on behalf of a school. It fetches that school's access token
 * and JS-SDK ticket and caches each under a key built from the school id, lowercased with hyphens
 * removed. It signs page URLs for the JS-SDK and reads one page of follower OpenIDs.
 * GetJsApiTicket and GetUserList both call GetAccessToken to build their request URLs. The static
 * IsAgainGet flag is shared by the token and ticket paths: an error reply sets it so the next call
 * skips the cache. Two static counters limit the recursive retries that follow an error reply.
 */
using BRAVOLIA.Common.Utils.HttpHelper;
using bravolia.DAL;
using bravolia.Model;
using BRAVOLIA.Common;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace PageCommon
{
    public class WeixinHelper
    {
        #region 常量定义

        /// <summary>
        /// 当返回失败值可能是过时，应当修改此处以再次回去
        /// </summary>
        private static bool IsAgainGet = false;

        /// <summary>
        /// Counts recursive GetAccessToken retries after an error reply. It is static, so all
        /// schools and threads share it. A successful fetch does not reset it, so earlier failures
        /// still count toward the limit.
        /// </summary>
        private static int GetAccessTokenCount = 0;

        /// <summary>
        /// Counts recursive GetJsApiTicket retries, in the same way as GetAccessTokenCount.
        /// </summary>
        private static int GetJsApiTicketCount = 0;

        #endregion


        /// <summary>
        /// Sends a GET request and returns the response body, or null. On an exception it returns
        /// null and puts the message in errmsg. For example, url "a" with {x:1, y:"b c"} requests
        /// "a?x=1&amp;y=b+c". Parameter values are converted with ToString before the try block, so
        /// a null value throws instead of setting errmsg.
        /// </summary>
        public static string Get(string url, out string errmsg, Dictionary<string, Object> parameters)
        {
            errmsg = null;

            StringBuilder sb = new StringBuilder(url);
            if (parameters != null && parameters.Count > 0)
            {
                sb.Append("?");
                foreach (var param in parameters)
                {
                    sb.AppendFormat("{0}={1}&", HttpUtility.UrlEncode(param.Key, Encoding.UTF8), HttpUtility.UrlEncode(param.Value.ToString(), Encoding.UTF8));
                }
                // Removes the '&' left after the last parameter.
                sb.Remove(sb.Length - 1, 1);
            }

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(sb.ToString());
            request.Method = "GET";
            // The timeout is in milliseconds, so 10000 means 10 seconds.
            request.Timeout = 10000;
            try
            {
                // For a non-success HTTP status, GetResponse throws a WebException, which the
                // catch below turns into errmsg.
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                using (Stream stream = response.GetResponseStream())
                {
                    if (stream != null)
                    {
                        StreamReader reader = new StreamReader(stream);
                        return reader.ReadToEnd();
                    }
                }
            }
            catch (Exception ex)
            {
                errmsg = "请求异常：" + ex.Message;
            }

            return null;
        }

        /// <summary>
        /// Returns the SHA-1 hash of the UTF-8 bytes of str, written as 40 lowercase hex
        /// characters.
        /// </summary>
        public static string GetSha1Str(string str)
        {
            byte[] buffer = Encoding.UTF8.GetBytes(str);
            HashAlgorithm sha1 = new SHA1CryptoServiceProvider();
            buffer = sha1.ComputeHash(buffer);

            StringBuilder sb = new StringBuilder();
            foreach (byte data in buffer)
            {
                // "x2" pads each byte to two digits, so byte 10 becomes "0a".
                sb.AppendFormat("{0:x2}", data);
            }

            return sb.ToString();
        }

        /// <summary>
        /// 获取AccessToken并缓存 2017年12月9日
        /// </summary>
        /// <returns></returns>
        public static string GetAccessToken(string SchoolID)
        {
            string token = string.Empty;
            // Normalises the cache key, so "AB-cd" and "abcd" share one entry.
            string schoolIDText = SchoolID.ToLower().Replace("-", "");
            var obj = CacheHelper.Get("AccessToken" + schoolIDText);
            // After any earlier error reply, the cached token is ignored and a fresh one is
            // requested.
            if (IsAgainGet)
            {
                obj = null;
            }
            if (obj == null || obj.ToString().Length == 0)
            {

                string appId = string.Empty, secret = string.Empty;

                // The appid and secret are read from the school's saved WeChat settings.
                bravolia.Model.SchoolWeCharSet model = new bravolia.DAL.SchoolWeCharSet().GetSetModel(SchoolID);

                appId = model.appid;
                secret = model.secret;

                string errmsg;
                string url = string.Format("https://api.weixin.qq.com/cgi-bin/token?grant_type=client_credential&appid={0}&secret={1}", appId, secret);
                // Keeps the secret out of the error log by masking it.
                string logUrl = string.Format("https://api.weixin.qq.com/cgi-bin/token?grant_type=client_credential&appid={0}&secret=***", appId);
                var result = Get(url, out errmsg, null);
                // After a transport error, result is null, so the empty-response message below is
                // also logged.
                if (!string.IsNullOrEmpty(errmsg))
                {
                    SaveErrorLog.SaveLog("获取access_token失败，errmsg:" + errmsg + "获取链接为：" + logUrl);
                }
                if (string.IsNullOrEmpty(result))
                {
                    SaveErrorLog.SaveLog("获取access_token失败，响应内容为空,获取链接为：" + logUrl);
                }
                else
                {
                    JsonModel_AccessToken JsonObject = JsonHelper.JsonToModel<JsonModel_AccessToken>(result);
                    if (JsonObject.errcode == 0)
                    {
                        IsAgainGet = false;
                        // The token is cached for the expires_in seconds that the API reported.
                        CacheHelper.Insert("AccessToken" + schoolIDText, JsonObject.access_token, JsonObject.expires_in);
                        token = JsonObject.access_token;
                    }
                    else
                    {
                        SaveErrorLog.SaveLog("GetAccessToken error:" + JsonObject.errcode + JsonObject.errmsg + "  SchoolID:" + SchoolID);
                        IsAgainGet = true;
                        // Retries while the counter is 0 to 3. That gives four recursive calls,
                        // with IsAgainGet still true. On the fifth consecutive failure the counter
                        // returns to 0 and an empty token is returned.
                        if (GetAccessTokenCount <= 3)
                        {
                            GetAccessTokenCount++;
                            token = WeixinHelper.GetAccessToken(SchoolID);
                        }
                        else
                            GetAccessTokenCount = 0;
                    }
                }
            }
            else
            {
                token = obj.ToString();
            }
            return token;

        }

        /// <summary>
        /// 获取js_ticket 2017年12月9日
        /// </summary>
        /// <param name="SchoolID"></param>
        /// <returns></returns>
        public static string GetJsApiTicket(string SchoolID)
        {
            string ticket = string.Empty;
            string schoolIDText = SchoolID.ToLower().Replace("-", "");
            var obj = CacheHelper.Get("JsApiTicket" + schoolIDText);
            if (IsAgainGet)
            {
                obj = null;
            }
            if (obj == null || obj.ToString().Length == 0)
            {
                string errmsg;
                // If GetAccessToken returned an empty string, the request is sent with an empty
                // access_token.
                string url = string.Format("https://api.weixin.qq.com/cgi-bin/ticket/getticket?access_token={0}&type=jsapi", GetAccessToken(SchoolID));
                // Masks the token in logged URLs.
                string logUrl = "https://api.weixin.qq.com/cgi-bin/ticket/getticket?access_token=***&type=jsapi";
                var result = Get(url, out errmsg, null);
                if (!string.IsNullOrEmpty(errmsg))
                {
                    SaveErrorLog.SaveLog("获取JsApiTicket失败，errmsg:" + errmsg + "获取链接为：" + logUrl);
                }

                if (string.IsNullOrEmpty(result))
                {
                    SaveErrorLog.SaveLog("获取JsApiTicket失败，响应内容为空,获取链接为：" + logUrl);
                }
                else
                {
                    JsonModel_JsapiTicket JsonObject = JsonHelper.JsonToModel<JsonModel_JsapiTicket>(result);
                    if (JsonObject.errcode == 0)
                    {
                        IsAgainGet = false;
                        // The ticket is cached for the reported expires_in seconds.
                        CacheHelper.Insert("JsApiTicket" + schoolIDText, JsonObject.ticket, JsonObject.expires_in);
                        ticket = JsonObject.ticket;
                    }
                    else
                    {
                        // This flag also makes the retry's GetAccessToken call skip its cache. As
                        // a result, a failed ticket request also fetches a new token. Unlike the
                        // token path, no error is logged here.
                        IsAgainGet = true;
                        // Like the token path, the static counter allows up to five calls in a row
                        // before it is reset and an empty ticket is returned.
                        if (GetJsApiTicketCount <= 3)
                        {
                            GetJsApiTicketCount++;
                            ticket = WeixinHelper.GetJsApiTicket(SchoolID);
                        }
                        else
                            GetJsApiTicketCount = 0;
                    }
                }

            }
            else
            {
                ticket = obj.ToString();
            }
            return ticket;

        }

        /// <summary>
        /// 计算签名
        /// </summary>
        /// <param name="jsapiTicket"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        public static Dictionary<string, string> Sign(string jsapiTicket, string url)
        {
            // A GUID with its hyphens removed gives a 32-character hex nonce.
            string noncestr = Guid.NewGuid().ToString().Replace("-", "");
            string jsapi_ticket = jsapiTicket;
            string timestamp = WeixinHelper.getTimestamp();
            url = BRAVOLIA.Common.Utils.EncodeDecode.UrlDecode(url);
            string current_url = url.IndexOf("#") >= 0 ? url.Substring(0, url.IndexOf("#")) : url;

            // The four fields are joined in alphabetical key order, and that string is hashed with
            // SHA-1.
            string str = String.Format("jsapi_ticket={0}&noncestr={1}&timestamp={2}&url={3}", jsapi_ticket, noncestr, timestamp, current_url);
            string signature = GetSha1Str(str);

            // The caller receives the exact url, nonce and timestamp that were signed, and these
            // must be passed to the page unchanged. Note that the nonce key is spelled "nonceStr".
            Dictionary<string, string> dic = new Dictionary<string, string>
            {
                {"url", current_url},
                {"jsapi_ticket", jsapi_ticket},
                {"nonceStr", noncestr},
                {"timestamp", timestamp},
                {"signature", signature}
            };
            return dic;
        }

        /// <summary>
        /// Returns the seconds since the Unix epoch in UTC as a string. Convert.ToInt64 rounds the
        /// fractional seconds to the nearest whole number instead of cutting them off.
        /// </summary>
        public static string getTimestamp()
        {
            //获取时间戳timestamp
            long timestamp = Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
            return timestamp.ToString();

        }

        /// <summary>
        /// 获取微信关注用户列表，一次拉取调用最多拉取10000个关注者的OpenID
        /// 2017年6月23日
        /// </summary>
        /// <param name="total">关注该公众账号的总用户数</param>
        /// <param name="count">拉取的OPENID个数</param>
        /// <param name="nextOpenId">拉取列表的最后一个用户的OPENID</param>
        /// <returns>返回OPENID列表</returns>
        public static List<string> GetUserList(string SchoolID, out int total, out int count, string nextOpenId = null)
        {
            // Returns one page of follower OpenIDs. It uses the cached raw response when there is
            // one; otherwise it asks the API and caches the reply.
            List<string> list = new List<string>();
            string strResp = string.Empty;

            string schoolIDText = SchoolID.ToLower().Replace("-", "");

            // The whole raw response is cached per school and page (nextOpenId) for 7200 seconds.
            if (CacheHelper.Get("wxapi/user/getuserlist"+ schoolIDText + nextOpenId) == null || CacheHelper.Get("wxapi/user/getuserlist" + schoolIDText + nextOpenId).ToString().Equals(""))
            {
                // An access token is obtained only on a cache miss.
                string url = string.Format("https://api.weixin.qq.com/cgi-bin/user/get?access_token={0}", GetAccessToken(SchoolID));

                if (!string.IsNullOrEmpty(nextOpenId))
                {
                    // nextOpenId is appended as-is, without URL encoding.
                    url += "&next_openid=" + nextOpenId;
                }
                BRAVOLIA.Common.Utils.HttpHelper.WebClient client = new BRAVOLIA.Common.Utils.HttpHelper.WebClient();
                strResp = client.GetHtml(url);
                // Waits one second after every live request. Cached reads skip this wait.
                System.Threading.Thread.Sleep(1000);

                // A response containing "41001" anywhere is logged and not cached, but it is still
                // parsed below.
                if (strResp.ToString().IndexOf("41001") == -1)
                {
                    CacheHelper.Insert("wxapi/user/getuserlist" + schoolIDText + nextOpenId, strResp, 7200);
                }
                else
                {
                    BRAVOLIA.Common.SaveErrorLog.SaveLog("PageCommon.WeixinHelper获取关注用户列表" + strResp.ToString());
                }
            }
            else
            {
                strResp = CacheHelper.Get("wxapi/user/getuserlist" + schoolIDText + nextOpenId).ToString();
            }

            // The same parsing path handles both cached and fresh responses.
            UserListJsonResult userlist = WeChatJsonHelper.JsonDeserialize<UserListJsonResult>(strResp);

            if (userlist != null && userlist.data != null)
            {

                // OpenIDs are added only when the reply contains a data object.
                list.AddRange(userlist.data.openid);
            }
            // An empty or unparsable response gives no userlist, and then total and count are 0.
            total = userlist == null ? 0 : userlist.total;
            count = userlist == null ? 0 : userlist.count;

            return list;
        }
    }

    #region 微信API相关JSON对象

    /// <summary>
    /// The shape of the user-list reply. GetUserList returns total, count and the OpenIDs, but not
    /// next_openid. A caller wanting the next page must supply that value itself.
    /// </summary>
    public class UserListJsonResult
    {
        /// <summary>
        /// 关注该公众账号的总用户数
        /// </summary>
        public int total { get; set; }

        /// <summary>
        /// 拉取的OPENID个数，最大值为10000
        /// </summary>
        public int count { get; set; }

        /// <summary>
        /// 列表数据，OPENID的列表
        /// </summary>
        public OpenIdListData data { get; set; }

        /// <summary>
        /// 拉取列表的最后一个用户的OPENID
        /// </summary>
        public string next_openid { get; set; }
    }

    /// <summary>
    /// Wraps the OpenID list that sits under the reply's "data" field.
    /// </summary>
    public class OpenIdListData
    {
        public List<string> openid { get; set; }
    }

    /// <summary>
    /// AccessToken对象
    /// </summary>
    public class JsonModel_AccessToken
    {
        /// <summary>
        /// 错误码
        /// </summary>
        public int errcode { get; set; }

        /// <summary>
        /// 错误描述
        /// </summary>
        public string errmsg { get; set; }
        /// <summary>
        /// 获取到的凭证 
        /// </summary>
        public string access_token { get; set; }

        /// <summary>
        /// 凭证有效时间，单位：秒
        /// </summary>
        public int expires_in { get; set; }
    }
    /// <summary>
    /// JspApi的ticket对象
    /// </summary>
    public class JsonModel_JsapiTicket
    {

        /// <summary>
        /// 错误码
        /// </summary>
        public int errcode { get; set; }

        /// <summary>
        /// 错误描述
        /// </summary>
        public string errmsg { get; set; }

        /// <summary>
        /// 获取到的凭证
        /// </summary>
        public string ticket { get; set; }

        /// <summary>
        /// The ticket lifetime in seconds, which GetJsApiTicket uses as the cache duration.
        /// </summary>
        public int expires_in { get; set; }
    }
    #endregion
}
