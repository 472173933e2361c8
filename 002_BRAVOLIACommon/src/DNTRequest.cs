using System.Web;

namespace BRAVOLIA.Common
{
    /// <summary>
    /// Request操作类
    /// </summary>
    public class DNTRequest
    {
        /// <summary>
        /// 获得Url或表单参数的值，先取Url参数，没有时取表单参数，都没有时返回空字符串
        /// </summary>
        /// <param name="strName">参数名</param>
        public static string GetString(string strName)
        {
            HttpRequest request = HttpContext.Current.Request;
            // The query string wins when both carry the name. Only a missing value falls through;
            // an empty one does not.
            return request.QueryString[strName] ?? request.Form[strName] ?? "";
        }
    }
}
