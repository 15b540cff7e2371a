using System;

using DomainModel.Entities;
using MIROVIA.AF.Persistence;
using MIROVIA.AF.Cache;
using System.Collections;

namespace MIROVIA.Services
{
    /// <summary>
    /// 消息队列服务。
    /// </summary>
    public sealed class MessageQueueService
    {
        /// <summary>
        /// 单例的实例
        /// </summary>
        private static MessageQueueService _instance;

        /// <summary>
        /// 单例的公共实例的方法.
        /// </summary>
        /// <returns></returns>
        public static MessageQueueService Instance()
        {
            // One shared instance is created on the first call and reused after that.
            if (_instance == null)
            {
                _instance = new MessageQueueService();
            }

            return _instance;
        }

        /// <summary>
        /// 构造方法，任何人无法NEW
        /// </summary>
        private MessageQueueService()
        {
        }

        /// <summary>
        /// 保存消息
        /// </summary>
        /// <param name="entiti"></param>
        public void Save(MessageQueue entiti)
        {
            if (entiti == null)
            {
                throw new Exception("保存时订单不能为null");
            }
            PersistenceService.Instance().SaveOrUpdate(entiti);
            // The key is built after SaveOrUpdate, so a newly saved message already has its ID.
            string key = typeof(MessageQueue).Name + "#" + entiti.ID;
            DataCache.Instance().Remove(key);
        }

        /// <summary>
        /// 取得消息详情
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public MessageQueue GetDetail(int ID)
        {
            string keyvalue = typeof(MessageQueue).Name + "#" + ID;
            // The key is the type name plus the id, e.g. ID 5 gives "MessageQueue#5". The lambda
            // loads the message only when nothing is cached under that key, and a loaded message is
            // kept for 10 minutes.
            return (MessageQueue)CacheServer.Instance().GetCache(keyvalue, 10, () =>
            {
                return (MessageQueue)PersistenceService.Instance().Get(typeof(MessageQueue), ID);
            });
        }
        
        /// <summary>
        /// 删除消息
        /// </summary>
        /// <param name="ID"></param>
        public void Del(int ID)
        {
            // The message must exist. Deleting a missing ID throws instead of doing nothing.
            MessageQueue entiti = (MessageQueue)PersistenceService.Instance().Get(typeof(MessageQueue), ID);
            if (entiti == null)
            {
                throw new Exception("删除订单时" + ID + "订单不存在！");
            }
            string key = typeof(MessageQueue).Name + "#" + ID;
            // The row is deleted before the cache entry is removed.
            PersistenceService.Instance().Delete(entiti);
            DataCache.Instance().Remove(key);
        }

        /// <summary>
        /// 查找搜索
        /// </summary>
        /// <param name="queryString"></param>
        /// <param name="SortString"></param>
        /// <param name="currentPage"></param>
        /// <param name="pageSize"></param>
        /// <param name="PageCount"></param>
        /// <returns></returns>
        public IList Find(string queryString,string SortString,int currentPage, int pageSize, ref int PageCount)
        {
            // An empty query throws. Paging and sorting are passed straight to Find, which fills
            // PageCount.
            if(string.IsNullOrEmpty(queryString))
            {
                throw new Exception(" queryString不能为空");
            }
            return PersistenceService.Instance().Find(currentPage, pageSize, ref PageCount, queryString, null, SortString);
        }
    }
}
