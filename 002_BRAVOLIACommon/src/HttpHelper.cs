using System.IO;
using System.Net;
using System.Text;

namespace BRAVOLIA.Common
{
    /// <summary>
    /// HTTP 请求
    /// </summary>
    public class HttpHelper
    {
        /// <summary>
        /// GET 一个 JSON 接口
        /// </summary>
        public static string GetJson(string url)
        {
            // A timeout of 0 keeps the request's own default timeout.
            return Get(url, "application/json;charset=UTF-8", 0);
        }

        /// <summary>
        /// GET 请求，按 UTF-8 读回应答
        /// </summary>
        /// <param name="timeout">超时（毫秒），0 为默认</param>
        public static string Get(string url, string contentType, int timeout)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "GET";
            request.ContentType = contentType;
            // Zero or negative values leave the default in place.
            if (timeout > 0)
            {
                request.Timeout = timeout;
            }
            // GetResponse throws a WebException for error status codes, so callers get an
            // exception rather than the body.
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
