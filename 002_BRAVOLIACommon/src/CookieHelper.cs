/*
 * Stores and reads per-user values as cookies or, when the request's browser capabilities report
 * no cookie support, in the session under the same name. Every method repeats this check, so a
 * value is read back only in the mode it was written. Plain strings, subkeyed values and DataSets
 * are handled. A DataSet is serialized by BinaryFormat, protected with MachineKey under a fixed
 * purpose and URL-token-encoded before it goes into a cookie, and reading reverses those steps.
 * The session branches store the DataSet or dictionary object itself.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Security.Cryptography;
using System.Data;
namespace BRAVOLIA.Common
{
    /// <summary>
    /// 客户端cookie管理
    /// </summary>
    public class CookieHelper
    {
        /// <summary>
        /// Protect and Unprotect must be given the same purpose string, and data protected under
        /// any other purpose fails to unprotect.
        /// </summary>
        private const string DataSetCookiePurpose = "BRAVOLIA.Common.CookieHelper.DataSet";

        private static byte[] UnprotectDataSetCookie(string value)
        {
            // Reverses the URL-token encoding done in AddCookies. A null decode result and a
            // CryptographicException from Unprotect, such as for an altered value, both yield
            // null.
            byte[] data = HttpServerUtility.UrlTokenDecode(value);
            if (data == null)
                return null;
            try
            {
                return MachineKey.Unprotect(data, DataSetCookiePurpose);
            }
            catch (CryptographicException)
            {
                return null;
            }
        }

        #region 判断Cookie

        public static bool IsExsit(string strCookName)
        {

            bool exist = false;

            // In cookie mode only the incoming request is checked, so a cookie added during this
            // same request is not seen.
            if (HttpContext.Current.Request.Browser.Cookies)
            {
                //浏览器支持Cookies
                if (HttpContext.Current.Request.Cookies[strCookName] != null)
                    exist = true;
            }
            else
            {
                if (HttpContext.Current.Session[strCookName] != null)
                    exist = true;
            }
            return exist;

        }

        #endregion

        #region 添加Cookie
        /// <summary>
        /// 创建Cookie
        /// </summary>
        /// <param name="strCookName">Cookie名称</param>
        /// <param name="strCookValue">Cookie值</param>
        /// <returns></returns>
        public static void AddCookies(string strCookName, string strCookValue)
        {
            if (HttpContext.Current.Request.Browser.Cookies)
            {
                //浏览器支持Cookies
                System.Web.HttpCookie objCookie = new System.Web.HttpCookie(strCookName);
                objCookie.Value = strCookValue;

                // No expiry is set, so the browser keeps this cookie only for its current session.
                HttpContext.Current.Response.Cookies.Add(objCookie);
            }
            else
            {
                HttpContext.Current.Session[strCookName] = strCookValue;
            }
        }

        public static void AddCookies(string strCookName, DataSet strCookValue)
        {
            if (HttpContext.Current.Request.Browser.Cookies)
            {
                byte[] bytedata = BinaryFormat.GetBinaryFormatDataSet(strCookValue);
                // The order is serialize, then protect, then URL-token-encode, and
                // GetCookieValue(name, true) undoes these steps in reverse.
                string strbirary = HttpServerUtility.UrlTokenEncode(MachineKey.Protect(bytedata, DataSetCookiePurpose));

                HttpCookie objCookie = new HttpCookie(strCookName);
                objCookie.Value = strbirary;
                HttpContext.Current.Response.Cookies.Add(objCookie);
            }
            else
            {
                // Session mode keeps the DataSet object itself, without serialization.
                HttpContext.Current.Session[strCookName] = strCookValue;
            }

        }
        /// <summary>
        /// 创建Cookie
        /// </summary>
        /// <param name="strCookName">Cookie名称</param>
        /// <param name="strCookValue">Cookie值</param>
        /// <param name="Expires">cookie过期时间</param>
        /// <returns></returns>
        public static void AddCookies(string strCookName, string strCookValue, DateTime dtExpires)
        {
            if (HttpContext.Current.Request.Browser.Cookies)
            {
                //浏览器支持Cookies
                System.Web.HttpCookie objCookie = new System.Web.HttpCookie(strCookName);
                objCookie.Value = strCookValue;
                objCookie.Expires = dtExpires;

                HttpContext.Current.Response.Cookies.Add(objCookie);
            }
            else
            {
                HttpContext.Current.Session[strCookName] = strCookValue;
            }
        }

        public static void AddCookies(string strCookName, Dictionary<string, string> userinfo, DateTime dtExpires)
        {
            if (HttpContext.Current.Request.Browser.Cookies)
            {
                //浏览器支持Cookies
                System.Web.HttpCookie objCookie = new System.Web.HttpCookie(strCookName);
                // Each dictionary entry becomes a subkey of one multi-value cookie, which
                // GetCookieValue(name, key) reads back.
                foreach (var kv in userinfo)
                    objCookie[kv.Key] = kv.Value;
                objCookie.Expires = dtExpires;

                HttpContext.Current.Response.Cookies.Add(objCookie);
            }
            else
            {
                HttpContext.Current.Session[strCookName] = userinfo;
            }
        }

        public static void AddCookies(string strCookName, string key, string strCookVlaue, DateTime dtExpires)
        {
            if (HttpContext.Current.Request.Browser.Cookies)
            {
                //浏览器支持Cookies
                System.Web.HttpCookie objCookie = new System.Web.HttpCookie(strCookName);

                // The new cookie holds only this subkey; subkeys already in an earlier cookie of
                // this name are not copied into it.
                objCookie[key] = strCookVlaue;
                objCookie.Expires = dtExpires;

                HttpContext.Current.Response.Cookies.Add(objCookie);
            }
            else
            {
                // Session mode merges instead: an existing dictionary is reused, so earlier keys
                // stay alongside the new one.
                Dictionary<string, string> userinfo = HttpContext.Current.Session[strCookName] as Dictionary<string, string>;
                if (userinfo == null)
                    userinfo = new Dictionary<string, string>();
                // Setting by key replaces a value already stored in this session entry.
                userinfo[key] = strCookVlaue;
                HttpContext.Current.Session[strCookName] = userinfo;
            }
        }
        #endregion

        #region 删除Cookies
        public static void DelCookies(string strCookName)
        {
            if (HttpContext.Current.Request.Browser.Cookies)
            {
                if (HttpContext.Current.Request.Cookies[strCookName] != null)
                {

                    // Clearing and removing the request copy stops later reads in this request
                    // from finding the cookie.
                    HttpContext.Current.Request.Cookies[strCookName].Values.Clear();
                    HttpContext.Current.Request.Cookies.Remove(strCookName);
                    TimeSpan add = new TimeSpan(-100, 0, 0, 0);

                    // An expiry 100 days in the past tells the browser to drop its copy.
                    // AddCookies repeats the cookie-support check and takes the cookie branch
                    // again.
                    AddCookies(strCookName, "", DateTime.Now.Add(add));
                }
            }
            else
            {

                HttpContext.Current.Session.Contents.Remove(strCookName);
            }
        }
        #endregion 

        #region 读取Cookie
        public static string GetCookieValue(string strCookName)
        {
            if (HttpContext.Current.Request.Browser.Cookies)
            {
                if (HttpContext.Current.Request.Cookies[strCookName] != null)
                {
                    // A missing cookie or session entry yields string.Empty.
                    return HttpContext.Current.Request.Cookies[strCookName].Value;
                }
                else
                {
                    return string.Empty;
                }
            }
            else
            {
                if (HttpContext.Current.Session[strCookName] != null)
                {
                    // A session entry stored as a dictionary or DataSet by the other overloads
                    // comes back as its ToString text.
                    return HttpContext.Current.Session[strCookName].ToString();
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public static string GetCookieValue(string strCookName, string key)
        {
            if (HttpContext.Current.Request.Browser.Cookies)
            {
                if (HttpContext.Current.Request.Cookies[strCookName] != null)
                {
                    // Reads a subkey written by the dictionary or key overloads of AddCookies.
                    if (HttpContext.Current.Request.Cookies[strCookName][key] != null)
                    { return HttpContext.Current.Request.Cookies[strCookName][key].ToString(); }
                    else
                        return string.Empty;
                }
                else
                {
                    return string.Empty;
                }
            }
            else
            {

                if (HttpContext.Current.Session[strCookName] != null)
                {
                    // In session mode the entry is read as the dictionary those same overloads
                    // store.
                    Dictionary<string, string> userinfo = HttpContext.Current.Session[strCookName] as Dictionary<string, string>;
                    if (userinfo.ContainsKey(key))
                        return userinfo[key];
                    else return string.Empty;
                }
                else
                {
                    return string.Empty;
                }
            }
        }
        #endregion

        #region 读取object对象
        /// <summary>
        /// 读取Cookie
        /// </summary>
        /// <param name="strCookName">Cookie名称</param>
        /// <param name="isObject">是否要转换成Object</param>
        /// <returns></returns>
        public static object GetCookieValue(string strCookName, bool isObject)
        {
            // The result is a DataSet, the stored session object, or string.Empty when nothing is
            // found or the cookie cannot be decoded or unprotected. Callers must therefore check
            // its type before casting.
            if (isObject)
            {
                if (HttpContext.Current.Request.Browser.Cookies)
                {

                    if (HttpContext.Current.Request.Cookies[strCookName] != null)
                    {
                        byte[] bytedata = UnprotectDataSetCookie(HttpContext.Current.Request.Cookies[strCookName].Value);
                        if (bytedata == null)
                            return string.Empty;
                        return BinaryFormat.RetrieveDataSet(bytedata);

                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                else
                {
                    if (HttpContext.Current.Session[strCookName] != null)
                    {
                        // The session branch returns the stored object itself.
                        return HttpContext.Current.Session[strCookName];
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
            }
            else
            {
                // With isObject false this is the plain string read.
                return GetCookieValue(strCookName);
            }
        }


        #endregion
    }
}
