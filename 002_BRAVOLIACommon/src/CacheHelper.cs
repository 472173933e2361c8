/*
 * Provides thin static wrappers over the process-wide HttpRuntime.Cache: read by key, insert with
 * or without an absolute expiry, remove one key, or remove every entry.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Caching;

namespace BRAVOLIA.Common
{
    /// <summary>
    /// Cache帮助类
    /// </summary>
    public partial class CacheHelper
    {
        /// <summary>
        /// 获取缓存
        /// </summary>
        public static object GetCache(string cacheKey)
        {
            var objCache = HttpRuntime.Cache.Get(cacheKey);
            return objCache;
        }

        /// <summary>
        /// 写入缓存
        /// </summary>
        public static void SetCache(string cacheKey, object content)
        {
            Cache cache = HttpRuntime.Cache;
            // The entry is inserted with no expiry or dependency. A two-argument SetCache call
            // binds here, because C# prefers the overload that needs no default argument.
            cache.Insert(cacheKey, content);
        }

        /// <summary>
        /// 设置当前缓存，主要适用于一定时间后会自动过期的缓存
        /// </summary>
        /// <param name="cacheKey"></param>
        /// <param name="content"></param>
        /// <param name="timeOut">超时时间(秒)</param>
        public static void SetCache(string cacheKey, object content, int timeOut = 3600)
        {
            try
            {
                // Null content is ignored silently, which leaves any existing entry under the key
                // in place.
                if (content == null)
                {
                    return;
                }

                Cache cache = HttpRuntime.Cache;
                // The entry expires timeOut seconds from now, with no sliding window; the default
                // of 3600 drops it one hour after insertion. High priority makes it among the last
                // to be evicted under memory pressure.
                cache.Insert(cacheKey, content, null, DateTime.Now.AddSeconds(timeOut), TimeSpan.Zero,CacheItemPriority.High, null);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 根据缓存key移除缓存
        /// </summary>
        /// <param name="cacheKey"></param>
        public static void RemoveAllCache(string cacheKey)
        {
            var cache = HttpRuntime.Cache;
            // Removes only the entry with this key.
            cache.Remove(cacheKey);
        }

        /// <summary>
        /// 移除所有缓存
        /// </summary>
        public static void RemoveAllCache()
        {
            var cache = HttpRuntime.Cache;
            // Every key the enumerator yields is removed, which empties the cache.
            var cacheEnum = cache.GetEnumerator();
            while (cacheEnum.MoveNext())
            {
                cache.Remove(cacheEnum.Key.ToString());
            }
        }
    }
}
