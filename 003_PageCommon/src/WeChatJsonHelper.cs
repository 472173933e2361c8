namespace PageCommon
{
    /// <summary>
    /// 微信接口 JSON 的解析（同 JsonHelper）
    /// </summary>
    public class WeChatJsonHelper : JsonHelper
    {
    }
}
