/*
 * Counts visits to a member's home page. Add keeps the SeeUserInfoCount record in DataCache for an
 * hour, loading it on a miss or creating and saving a new one. It raises SeeCount on every call
 * but writes to storage only when the record's LastModified is at least five minutes old; calls in
 * between change only the cached value. GetResumeSeeCount reads the cached count when present and
 * otherwise queries without filling the cache.
 */
using System;
using System.Collections.Generic;
using DomainModel.Entities;
using MIROVIA.AF.Persistence;
using MIROVIA.AF.Cache;
using System.Collections;
namespace MIROVIA.Services.User
{
    /// <summary>
    /// 主页被访问统计
    /// </summary>
    public sealed class SeeUserInfoCountService
    {
        #region 单体模式
        private static SeeUserInfoCountService _instance=null;

        public static SeeUserInfoCountService Instance()
        {
            if (_instance == null)
            {
                _instance = new SeeUserInfoCountService();
            }
            return _instance;
        }
        #endregion
        /// <summary>
        /// 默认构造函数
        /// </summary>
        private SeeUserInfoCountService()
        {
        }

        /// <summary>
        /// 添加查看个人信息，进入查看访问主页
        /// </summary>
        public string Add(string UserID)
        {
            string key = SeeUserInfoCount.GetCacheKey() + UserID;
            SeeUserInfoCount seeUserInfoCount;
            // On a miss the record is found by UserID. A null or empty result creates one, so the
            // cache holds a record for the user after this block.
            if (DataCache.Instance().Get(key) == null)
            {
                //检查数量记录是否存在，不存在就新建
                IList list = PersistenceService.Instance().Find("From SeeUserInfoCount s Where s.UserID='" + SqlEscape(UserID) + "'");
                if (list != null)
                {
                    if (list.Count < 1)
                    {
                        seeUserInfoCount = CreateNew(UserID);
                    }
                    else
                    {
                        seeUserInfoCount =(SeeUserInfoCount) list[0];
                    }
                }
                else
                {
                    seeUserInfoCount = CreateNew(UserID);
                }
                if (seeUserInfoCount == null)
                {
                    throw new Exception("系统异常-SeeUserInfocountService-59！");
                }
                DataCache.Instance().Set(key, seeUserInfoCount, DateTime.Now.AddHours(1));
            }

            seeUserInfoCount= DataCache.Instance().Get(key) as SeeUserInfoCount;
            if (seeUserInfoCount == null)
            {
                throw new Exception("系统异常-SeeUserInfocountService-59！");
            }
            seeUserInfoCount.SeeCount += 1;
            //记录最小访问间隔为5分钟
            DateTime time = seeUserInfoCount.LastModified;
            // If the last write was at 10:00, a call at 10:03 only refreshes the cache. A call at
            // 10:06 stamps LastModified and saves the count accumulated so far.
            if (time.AddMinutes(5) > DateTime.Now)
            {
                //时间太短，5分钟内重复刷新，只更新缓存
                DataCache.Instance().Set(key, seeUserInfoCount, DateTime.Now.AddHours(1));
            }
            else
            {
                seeUserInfoCount.LastModified = DateTime.Now;
                DataCache.Instance().Set(key, seeUserInfoCount, DateTime.Now.AddHours(1));
                PersistenceService.Instance().SaveOrUpdate(seeUserInfoCount);
            }
            return seeUserInfoCount.SeeCount.ToString();
        }

        /// <summary>
        /// 获取教员访问主页统计数量
        /// </summary>
        public string GetResumeSeeCount(string UserID)
        {
            string key = SeeUserInfoCount.GetCacheKey() + UserID;
            if (DataCache.Instance().Get(key) == null)
            {
                // This query binds UserID as a parameter instead of using SqlEscape, and returns
                // "0" when no record exists.
                IList list = PersistenceService.Instance().Find("From SeeUserInfoCount s Where s.UserID=?", UserID);
                return list != null && list.Count > 0 ? ((SeeUserInfoCount)list[0]).SeeCount.ToString() : "0";
            }
            SeeUserInfoCount seeUserInfoCount = DataCache.Instance().Get(key) as SeeUserInfoCount;
            return seeUserInfoCount.SeeCount.ToString();
        }

        /// <summary>
        /// 创建新的访问记录
        /// </summary>
        public SeeUserInfoCount CreateNew(string UserID)
        {
            if (String.IsNullOrEmpty(UserID))
            {
                throw new Exception("教员ID不能为空");
            }

             // The new record's SeeCount is raised by one from its default, and the record is
             // saved at once so a stored row exists.
             SeeUserInfoCount seeUserInfoCount= new SeeUserInfoCount();
             seeUserInfoCount.UserID = UserID;
             seeUserInfoCount.SeeCount  += 1;
             PersistenceService.Instance().SaveOrUpdate(seeUserInfoCount);
             return seeUserInfoCount;

        }

        /// <summary>
        /// 转义查询语句中的单引号
        /// </summary>
        private static string SqlEscape(string value)
        {
            // Doubles single quotes for use inside a quoted SQL literal; null passes through as
            // null.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
