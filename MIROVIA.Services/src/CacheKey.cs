/*
 * Builds cache key strings; the message-count key appends a fixed suffix to the user ID, giving
 * one entry per user.
 */
namespace MIROVIA.Services
{
    /// <summary>
    /// 缓存键值
    /// </summary>
    public sealed class CacheKey
    {
        /// <summary>
        /// 消息条数的缓存的key：
        /// </summary>
        /// <returns></returns>
        public static string GetNewsMessagesCountKey(string userID)
        {
            return userID + "#GetNewsMessagesCount";
        }
    }
}
