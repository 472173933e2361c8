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
            return BRAVOLIA.Common.HttpHelper.Get(url, null, 0);
        }
    }
}
