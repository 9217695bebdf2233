using System.Web;

namespace DotNet.Utilities
{
    /// <summary>
    /// IIS缓存操作类（HttpRuntime.Cache）
    /// </summary>
    public class CacheHelper
    {
        /// <summary>
        /// 获取指定Key的缓存值，不存在则返回null
        /// </summary>
        /// <param name="cacheKey">缓存Key</param>
        /// <returns></returns>
        public static object GetCache(string cacheKey)
        {
            // The cache indexer returns null for a key that is absent or has already been removed
            // or evicted.
            return HttpRuntime.Cache[cacheKey];
        }

        /// <summary>
        /// 设置指定Key的缓存值
        /// </summary>
        /// <param name="cacheKey">缓存Key</param>
        /// <param name="objObject">缓存值</param>
        public static void SetCache(string cacheKey, object objObject)
        {
            // Insert replaces any value already stored under the key. No expiration is given, so
            // the item stays until removed or evicted.
            HttpRuntime.Cache.Insert(cacheKey, objObject);
        }

        /// <summary>
        /// 移除指定Key的缓存
        /// </summary>
        /// <param name="cacheKey">缓存Key</param>
        public static void RemoveOneCache(string cacheKey)
        {
            // Removing a key that is not present has no effect.
            HttpRuntime.Cache.Remove(cacheKey);
        }
    }
}
