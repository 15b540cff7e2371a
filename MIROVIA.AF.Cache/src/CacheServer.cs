/*
 * Loads a value through a caller-supplied delegate on a cache miss and stores it in the shared
 * DataCache for a given number of minutes. A hit returns the stored value without calling the
 * delegate.
 */
using System;

namespace MIROVIA.AF.Cache
{
    public class CacheServer
    {
        private static CacheServer _instance;

        private CacheServer() {
        }

        public static CacheServer Instance() {
            if (_instance == null)
            {
                _instance = new CacheServer();
            }
            return _instance;
        }

        public delegate object SetCache();

        /// <summary>
        /// 利用缓存机制，如果内存里面有维护的数据就取内存数据，没有就加载
        /// </summary>
        public object GetCache(string cacheKey, int Minutes, SetCache setMethod)
        {
            // If the loader returns null or throws, the caller gets null and nothing is stored, so
            // the next call runs the loader again. A stored value expires Minutes after
            // DateTime.Now, for example 10 minutes from now for Minutes = 10.
            if (DataCache.Instance().Get(cacheKey) == null)
            {
                try
                {
                    object value = setMethod();
                    if (value != null)
                    {
                        DataCache.Instance().Set(cacheKey, value, DateTime.Now.AddMinutes(Minutes));
                        return value;
                    }
                    return null;
                }
                catch (Exception)
                {
                    return null;
                }
            }
            return DataCache.Instance().Get(cacheKey);
        }
    }
}
