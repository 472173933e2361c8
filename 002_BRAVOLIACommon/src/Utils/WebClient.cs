using System.IO;
using System.Net;
using System.Text;

namespace BRAVOLIA.Common.Utils.HttpHelper
{
    /// <summary>
    /// 取网页内容
    /// </summary>
    public class WebClient
    {
        /// <summary>
        /// GET 请求，按 UTF-8 读回应答
        /// </summary>
        public string GetHtml(string url)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "GET";
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
