/*
 * Reads news items for pages and caches everything in DataCache with three lifetimes: one day for
 * single items and lists, 20 minutes for HTML list snippets, and one minute for counts. Most
 * methods check the cache, fill it on a miss, and then return the value read back from the cache.
 * The snippet methods run SQL through PersistenceService.Execute and format each row as a list
 * item linking to /News_{ID}.htm.
 */
using System;
using System.Web;
using System.Text;
using System.Collections;


using MIROVIA.Enums;
using MIROVIA.AF.SqlHelper;
using Utility;
using System.Data;
using MIROVIA.AF.Cache;

using DomainModel.Entities;
using MIROVIA.AF.Persistence;

namespace MIROVIA.Services
{
    /// <summary>
    /// 新闻服务
    /// </summary>
    public sealed class NewsService : SQLDBConfig
    {
        #region 单例模式getInstance
        /// <summary>
        /// The constructor is private, so Instance is the only way to get this object.
        /// </summary>
        private static NewsService _instance;
        /// <summary>
        /// 单例类的公开的静态的获取实例方法
        /// </summary>
        /// <returns></returns>
        public static NewsService Instance()
        {
            if (_instance == null)
            {
                _instance = new NewsService();
            }
            return _instance;
        }
        #endregion

        /// <summary>
        /// 私有化构造防止new DAL
        /// </summary>
        private NewsService()
        {
            
        }

        /// <summary>
        /// The key is "News#" plus the id, e.g. id 7 gives "News#7". The cache receives the id too
        /// and passes it to GetNullCacheDo&lt;News&gt; on a miss.
        /// </summary>
        public News GetDetail(int id)
        {
            string key = "News#" + id.ToString();
            return DataCache.Instance().GetCache<News>(id, key, DateTime.Now.AddDays(1), GetNullCacheDo<News>);
        }
        public T GetNullCacheDo<T>(int id)
        {
            return PersistenceService.Instance().GetObject<T>(id);
        }

        /// <summary>
        /// 取最新的新闻
        /// </summary>
        /// <param name="Count"></param>
        /// <param name="newsType"></param>
        /// <returns></returns>
        public IList GetNews(int Count, NewsType newsType)
        {
            // The key joins the type name and the count, so asking for 5 or for 10 of the same
            // type creates two separate entries.
            string key = "NewsService_GetNews" + newsType.ToString() + Count;
            if (DataCache.Instance().Get(key) != null)
            {
                return (IList)DataCache.Instance().Get(key);
            }
            else
            {
                int PageCount = 0;
                // Page 1 with a page size of Count gives the Count newest items of that type by
                // AddTime. PageCount is filled but not used.
                IList li = PersistenceService.Instance().Find(1, Count, ref PageCount, " From News Where Type=" + (int)newsType, null, " Order By AddTime desc ");
                DataCache.Instance().Set(key, li, DateTime.Now.AddDays(1));
                // The value is read back from the cache rather than returning li directly.
                return (IList)DataCache.Instance().Get(key);
            }
        }

        /// <summary>
        /// 取所有新闻
        /// </summary>
        /// <returns></returns>
        public IList GetAllNews()
        {
            string key = "GetAllNews";
            if (DataCache.Instance().Get(key) != null)
            {
                return (IList)DataCache.Instance().Get(key);
            }
            else
            {
                // Every news item, newest first by AddTime, cached as a single list for a day.
                IList li = PersistenceService.Instance().Find(" From News Order By AddTime desc ");
                DataCache.Instance().Set(key, li, DateTime.Now.AddDays(1));
                return (IList)DataCache.Instance().Get(key);
            }
        }

        /// <summary>
        /// 获取新闻公告
        /// </summary>
        /// <returns></returns>
        public string GetNotice()
        {
            string key = "NewsNotice";
            if (DataCache.Instance().Get(key) == null)
            {
                StringBuilder sb = new StringBuilder();
                // Takes at most 4 items of type 1 that are not deleted, newest by ID rather than
                // by AddTime.
                DataTable dt = PersistenceService.Instance().Execute("select n.* from News n Where n.Type=1 and n.IsDel=0 Order by n.ID desc limit 4");
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Titles are shortened with LeftStr to a length of 15 before going into
                        // the link text.
                        sb.AppendFormat("<li><a href=\"/News_{0}.htm\">·{1}</a> </li>", dt.Rows[i]["ID"].ToString(), Utility.Utility.LeftStr(dt.Rows[i]["Title"].ToString(), 15));
                    }
                }
                
                // An empty string is cached when there are no rows, so an empty list is served for
                // 20 minutes without querying again.
                DataCache.Instance().Set(key, sb.ToString(), DateTime.Now.AddMinutes(20));
            }
            return (string)DataCache.Instance().Get(key);
        }

        /// <summary>
        /// 获取热点关注新闻
        /// </summary>
        /// <returns></returns>
        public string GetZhuYi()
        {
            // The key is the enum member's name, so it is shared by anything else that caches
            // under that name.
            string key = NewsType.ZhuYi.ToString();
            if (DataCache.Instance().Get(key) == null)
            {
                StringBuilder sb = new StringBuilder();
                DataTable dt = PersistenceService.Instance().Execute("select n.* from News n Where n.Type=" + (int)NewsType.ZhuYi + " and n.IsDel=0 Order by n.ID desc limit 6");
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // The title attribute is filled with an empty string.
                        sb.AppendFormat("<li><a href=\"/News_{0}.htm\" title=\"{2}\">·{1}</a> </li>", dt.Rows[i]["ID"].ToString(), Utility.Utility.LeftStr(dt.Rows[i]["Title"].ToString(), 15), string.Empty);
                    }
                }
                DataCache.Instance().Set(key, sb.ToString(), DateTime.Now.AddMinutes(20));
            }
            return (string)DataCache.Instance().Get(key);
        }
        /// <summary>
        /// 获取会员问题新闻
        /// </summary>
        /// <returns></returns>
        public string GetWenTi()
        {
            string key = NewsType.WenTi.ToString();
            if (DataCache.Instance().Get(key) == null)
            {
                StringBuilder sb = new StringBuilder();
                // This query has no IsDel condition, so items of this type are listed whatever
                // their IsDel value.
                DataTable dt = PersistenceService.Instance().Execute("select n.* from News n Where n.Type=" + (int)NewsType.WenTi + " Order by n.ID desc limit 6");
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // These links open in a new window and carry the same dot prefix as the
                        // notice list.
                        sb.AppendFormat("<li><a href=\"/News_{0}.htm\" title=\"{2}\" target=\"_blank\">·{1}</a> </li>", dt.Rows[i]["ID"].ToString(), Utility.Utility.LeftStr(dt.Rows[i]["Title"].ToString(), 15), string.Empty);
                    }
                }
                DataCache.Instance().Set(key, sb.ToString(), DateTime.Now.AddMinutes(20));
            }
            return (string)DataCache.Instance().Get(key);
        }
        /// <summary>
        /// 获取首页新闻核心区域新闻
        /// </summary>
        /// <returns></returns>
        public string GetDefaultPageNews()
        {
            string key = "GetDefaultPageNews";
            if (DataCache.Instance().Get(key) == null)
            {
                StringBuilder sb = new StringBuilder();
                // Up to 9 undeleted items of type 2, listed without the dot prefix.
                DataTable dt = PersistenceService.Instance().Execute("select n.* from News n Where n.Type=2 and n.IsDel=0 Order by n.ID desc limit 9");
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        sb.AppendFormat("<li><a href=\"/News_{0}.htm\" target=\"_blank\" title=\"{2}\">{1}</a> </li>", dt.Rows[i]["ID"].ToString(), Utility.Utility.LeftStr(dt.Rows[i]["Title"].ToString(), 15), string.Empty);
                    }
                }
                DataCache.Instance().Set(key, sb.ToString(), DateTime.Now.AddMinutes(20));
            }
            return (string)DataCache.Instance().Get(key);
        }
        /// <summary>
        /// 新闻总条数
        /// </summary>
        /// <returns></returns>
        public int GetNewsCount()
        {
            string key = "NEWS#GetNewsCount";
            if (DataCache.Instance().Get(key) == null)
            {
                int count = 0;
                string hql = "select count(n) from News n";
                // Enumerable returns one row whose first element holds the count, and that element
                // is parsed with int.TryParse.
                ArrayList list = PersistenceService.Instance().Enumerable(hql);
                if (int.TryParse(list[0].ToString(), out count))
                {
                    // Cached for one minute, so the count can lag new items by up to a minute.
                    DataCache.Instance().Set(key, count, DateTime.Now.AddMinutes(1));
                }
                else
                {
                    throw new Exception("获取新闻总数失败");
                }
            }
            return (int)DataCache.Instance().Get(key);
        }
        /// <summary>
        /// 今天发布的条数
        /// </summary>
        /// <returns></returns>
        public int GetTedayNewsCount()
        {
            // Kept under its own key so that it does not share the one-minute entry of the total
            // count.
            string key = "NEWS#GetTedayNewsCount";
            if (DataCache.Instance().Get(key) == null)
            {
                int count = 0;
                // The window runs from 00:00:00 to 23:59:59 of today.
                string hql = "select count(n) from News n Where n.AddTime>='"+DateTime.Now.ToString("yyyy-MM-dd")+" 00:00:00' and n.AddTime<='"+DateTime.Now.ToString("yyyy-MM-dd")+" 23:59:59'";
                // Today is taken from the server's local clock when the query text is built.
                ArrayList list = PersistenceService.Instance().Enumerable(hql);
                if (int.TryParse(list[0].ToString(), out count))
                {
                    DataCache.Instance().Set(key, count, DateTime.Now.AddMinutes(1));
                }
                else
                {
                    // Shares the error message of GetNewsCount.
                    throw new Exception("获取新闻总数失败");
                }
            }
            return (int)DataCache.Instance().Get(key);
        }
    }
}
