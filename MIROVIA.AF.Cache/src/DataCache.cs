/*
 * Keeps a process-wide key/value store in a synchronized Hashtable of CacheDataStruct entries,
 * each with its own absolute expiry time. Expiry is lazy: Get drops an expired entry when it reads
 * it, and Set sweeps out every expired entry only when the table is over its size limit. Set
 * replaces an existing key by removing it and then calling Add, and every bulk removal first
 * copies the matching keys under SyncRoot, then deletes them once that lock is released. The
 * GetCache<T> overloads wrap Get and Set in a load-on-miss pattern, and a null from their loader
 * is never stored.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.CompilerServices;

namespace MIROVIA.AF.Cache
{
    public class DataCache
    {
        private static DataCache _instance;

        private DataCache() {
            // Field initializers run before the constructor body, so _cacheCount is already 5000
            // here and sets the table's initial capacity.
            _cache = Hashtable.Synchronized(new Hashtable(_cacheCount));
        }

        /// <summary>
        /// The first call creates the instance, and later calls return that same instance and its
        /// table.
        /// </summary>
        public static DataCache Instance() {
            if (_instance == null)
            {
                _instance = new DataCache();
            }
            return _instance;
        }

        private Hashtable _cache;
        /// <summary>
        /// Removelock serializes Remove, and RemoveALLExpireCacheLock is shared by the expiry sweep
        /// and RemoveALL so those two never run at the same time.
        /// </summary>
        private object Removelock = new object();
        private object RemoveALLExpireCacheLock = new object();
        private object RemoveClassCacheLock = new object();

        private int _cacheCount = 5000;
        public bool Set(string key, object value)
        {
            // With no expiry given, the entry lives 60 seconds.
            return Set(key, value, 60);
        }

        public bool Set(string key, object value, int sec)
        {
            return Set(key, value, DateTime.Now.AddSeconds(sec));
        }



        public bool Set(string key, object value, DateTime expireTime)
        {
            // Count is read without holding SyncRoot. Because the test is strictly greater than, a
            // table holding exactly 5000 entries still accepts one more and reaches 5001.
            if (_cache.Count > _cacheCount) //如果当前缓存量超过上限
            {
                RemoveALLExpireCache(); //把所有已经过期的清除
            }
            if (_cache.Count > _cacheCount) //如果还超过上限
            {
                return false; //则返回，不缓存
            }
            // Remove cache item if it exists
            lock (_cache.SyncRoot)
            {
                if (_cache.ContainsKey(key))
                {
                    _cache.Remove(key);
                }
            }

            // Create cache object, holds both value and timeout
            CacheDataStruct cacheObject = new CacheDataStruct();
            cacheObject.Key = key;
            cacheObject.Value = value;
            cacheObject.ExpireTime = expireTime;

            // Add keeps an entry that another caller inserted under the same key after the removal
            // above, and still returns true.
            return Add(key, cacheObject);
        }

        /// <summary>
        /// 获取cache中的内容，如果为null,返回null
        /// </summary>
        public object Get(string key)
        {
            // A stored entry whose Key is null falls through to the final return null.
            if (_cache.ContainsKey(key)  && _cache[key] != null)
            {
                CacheDataStruct cacheObject = (CacheDataStruct) _cache[key];
                if (cacheObject == null)
                {
                    return null;
                }
                if (cacheObject.Key != null)
                {
                    // An entry whose ExpireTime equals now already counts as expired, so Set with
                    // an expireTime in the past stores an entry that Get never returns.
                    if (cacheObject.ExpireTime <= DateTime.Now)
                    {
                        this.Remove(key);
                        cacheObject = null;
                        return null;
                    }
                    else
                    {
                        return cacheObject.Value;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns false only when Hashtable.Add throws inside the lock. An existing key is left as
        /// it is and counts as success.
        /// </summary>
        private bool Add(string key, object cdataStruct)
        {
            bool pass;
            lock (_cache.SyncRoot)
            {
                if (!_cache.ContainsKey(key))
                {
                    try
                    {
                        _cache.Add(key, cdataStruct);
                        pass = true;
                    }
                    catch
                    {
                        pass = false;
                    }
                }
                else
                {
                    pass = true;
                }
            }
            return pass;
        }

        private void RemoveALLExpireCache()
        {
            lock (RemoveALLExpireCacheLock)
            {
                List<string> lstCacheKey = new List<string>();
                lock (_cache.SyncRoot)
                {
                    // A Hashtable cannot be changed while it is being enumerated, so the keys are
                    // collected here and removed after the lock is released.
                    foreach (DictionaryEntry entry in _cache)
                    {
                        CacheDataStruct cacheObject = (CacheDataStruct)entry.Value;
                        if (!string.IsNullOrEmpty(cacheObject.Key) && cacheObject.ExpireTime <= DateTime.Now)
                        {
                            lstCacheKey.Add(cacheObject.Key);
                        }
                    }
                }
                foreach (string key in lstCacheKey)
                {
                    this.Remove(key);
                }
            }
        }

        public void RemoveClassExpireCache(string className)
        {
            // Despite its name, this removes every entry whose key contains className followed by
            // '#', whether or not it has expired. For example, "User" matches both "User#5" and
            // "AdminUser#1".
            if (string.IsNullOrEmpty(className)) return;
            lock (RemoveClassCacheLock)
            {
                List<string> lstCacheKey = new List<string>();
                lock (_cache.SyncRoot)
                {
                    foreach (DictionaryEntry entry in _cache)
                    {
                        CacheDataStruct cacheObject = (CacheDataStruct)entry.Value;
                        if (!string.IsNullOrEmpty(cacheObject.Key) && cacheObject.Key.IndexOf(className + "#") > -1)
                        {
                            lstCacheKey.Add(cacheObject.Key);
                        }
                    }
                }
                foreach (string key in lstCacheKey)
                {
                    this.Remove(key);
                }
            }
        }

        /// <summary>
        /// An exact key match removes only that entry. Otherwise every key that contains the
        /// argument as a substring is removed, so Remove("User") with no "User" key deletes
        /// "User#1" and "SuperUser#2", and the method returns true if anything went.
        /// </summary>
        public bool Remove(string key)
        {
            lock (this.Removelock)
            {
                bool result = false;
                if (this._cache.ContainsKey(key))
                {
                    this._cache.Remove(key);
                    result = true;
                }
                else
                {
                    System.Collections.ArrayList keys = new System.Collections.ArrayList();
                    // Set and Add change the table under SyncRoot, so the keys are copied under it.
                    lock (this._cache.SyncRoot)
                    {
                        foreach (string cacheKey in this._cache.Keys)
                        {
                            keys.Add(cacheKey);
                        }
                    }
                    foreach (string cacheKey in keys)
                    {
                        // Removal happens on the copied list, outside SyncRoot but still under
                        // Removelock.
                        if (cacheKey.IndexOf(key) > -1)
                        {
                            this._cache.Remove(cacheKey);
                            result = true;
                        }
                    }
                    keys = null;
                }
                return result;
            }
        }

        public void RemoveALL()
        {
            lock (RemoveALLExpireCacheLock)
            {
                List<string> lstCacheKey = new List<string>();
                lock (_cache.SyncRoot)
                {
                    foreach (DictionaryEntry entry in _cache)
                    {
                        CacheDataStruct cacheObject = (CacheDataStruct)entry.Value;
                        // Entries whose stored Key is empty are skipped and stay in the table.
                        if (!string.IsNullOrEmpty(cacheObject.Key))
                        {
                            lstCacheKey.Add(cacheObject.Key);
                        }
                    }
                }
                foreach (string key in lstCacheKey)
                {
                    this.Remove(key);
                }
            }
        }

        /// <summary>
        /// Parameterless loader that the first GetCache&lt;T&gt; overload calls on a miss.
        /// </summary>
        public delegate T SetNullCacheMethod<T>();

        /// <summary>
        /// Loader that receives the id passed to the second GetCache&lt;T&gt; overload.
        /// </summary>
        public delegate T SetNullCacheMethodDo<T>(int id);

        /// <summary>
        /// 根据缓存KEY、Time和设置缓存的方法委托取得缓存列表
        /// </summary>
        public T GetCache<T>(string CacheKey, DateTime CacheTime, SetNullCacheMethod<T> setNullCacheMethod)
        {
            // 如果为空就调用SetNullCacheMethod方法设置
            if (Get(CacheKey) == null)
            {
                // For a value type T, the null test below is never true, so the result is always
                // stored and returned.
                T cacheResult = setNullCacheMethod();
                if (cacheResult == null)
                {
                    return default(T);
                }
                // The loaded value is returned even when the store refuses it (full, or already expired).
                Set(CacheKey, cacheResult, CacheTime);
                return cacheResult;
            }
            // A hit calls Get a second time and casts the stored object back to T.
            return (T)Get(CacheKey);
        }

        /// <summary>
        /// The id reaches only the loader and is not part of the key, so calls with different ids
        /// share one entry unless CacheKey already tells them apart.
        /// </summary>
        public T GetCache<T>(int id, string CacheKey, DateTime CacheTime, SetNullCacheMethodDo<T> setNullCacheMethod)
        {
            // 如果为空就调用SetNullCacheMethod方法设置
            if (Get(CacheKey) == null)
            {
                T cacheResult = setNullCacheMethod(id);
                if (cacheResult == null)
                {
                    return default(T);
                }
                Set(CacheKey, cacheResult, CacheTime);
                return cacheResult;
            }
            return (T)Get(CacheKey);
        }
    }
}
