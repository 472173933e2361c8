using System.Configuration;
using System.Text.RegularExpressions;
using System.Web;
using BRAVOLIA.Common;

namespace PageCommon
{
    /// <summary>
    /// 前台页面基类：当前学校、当前用户 openid、站点地址与内容截取
    /// </summary>
    public class PageBase : System.Web.UI.Page
    {
        /// <summary>
        /// 站点网址
        /// </summary>
        public static string WebSite
        {
            // Null when the key is absent from the configuration.
            get { return ConfigurationManager.AppSettings["WebSite"]; }
        }

        /// <summary>
        /// 视频点播站点网址
        /// </summary>
        public static string WebVideoSite
        {
            get { return ConfigurationManager.AppSettings["WebVideoSite"]; }
        }

        /// <summary>
        /// 当前学校Id：请求中的 SchoolID，没有时为登录用户的企业ID
        /// </summary>
        public string SchoolID
        {
            get
            {
                string id = HttpContext.Current.Request["SchoolID"];
                // An empty SchoolID in the request counts as missing.
                return string.IsNullOrEmpty(id) ? LoginUser.CommpanyID : id;
            }
        }

        /// <summary>
        /// 当前用户的 openid（加密存放在 cookie openid 中），没有时为空串
        /// </summary>
        public string UserOpenID
        {
            get
            {
                string value = CookieHelper.GetCookieValue("openid");
                if (string.IsNullOrEmpty(value)) return "";
                try
                {
                    // The cookie must hold DESEncrypt output made with the default key.
                    return DESEncrypt.Decrypt(value);
                }
                catch
                {
                    // Any value that will not decrypt is treated the same as no cookie.
                    return "";
                }
            }
        }

        /// <summary>
        /// 去掉 HTML 标签后截取前 cutNum 个字
        /// </summary>
        public string GetRemoveHtml(string html, int cutNum)
        {
            if (string.IsNullOrEmpty(html)) return "";
            // Tags are stripped before entities are decoded, so an encoded "&lt;b&gt;" stays as
            // visible text instead of being removed.
            string text = Regex.Replace(html, "<[^>]*>", "");
            text = HttpUtility.HtmlDecode(text).Trim();
            // cutNum counts UTF-16 characters and must be zero or more; a negative value makes
            // Substring throw.
            return text.Length > cutNum ? text.Substring(0, cutNum) : text;
        }

        /// <summary>
        /// 分享简介：去标签、换行与引号后取前 50 个字
        /// </summary>
        public string GetShareSynopsis(string share_Synopsis)
        {
            string text = GetRemoveHtml(share_Synopsis, 50);
            // Line breaks and quotes are removed after the cut, so the result can be shorter than
            // 50 characters.
            return Regex.Replace(text, "[\\r\\n\"']", "");
        }
    }
}
