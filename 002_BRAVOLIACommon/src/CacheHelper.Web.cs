namespace BRAVOLIA.Common
{
    public partial class CacheHelper
    {
        /// <summary>
        /// 获取缓存（同 GetCache）
        /// </summary>
        public static object Get(string cacheKey)
        {
            return GetCache(cacheKey);
        }

        /// <summary>
        /// 写入缓存，timeOut 秒后过期（同 SetCache）
        /// </summary>
        public static void Insert(string cacheKey, object content, int timeOut)
        {
            SetCache(cacheKey, content, timeOut);
        }
    }
}
