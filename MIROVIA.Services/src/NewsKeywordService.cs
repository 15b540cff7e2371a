/*
 * Keeps news keywords, each with a link target, in the persistence layer. All keywords are cached
 * for a day, newest first. ChangeNewsKeyword wraps every plain-text occurrence of each keyword in
 * a news body with an anchor to that keyword's LinkUrl.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI.WebControls;

using Utility;

using DomainModel.Entities;
using MIROVIA.AF.Persistence;

using MIROVIA.AF.Cache;

namespace MIROVIA.Services
{
    /// <summary>
    /// 新闻关键字服务
    /// </summary>
    public class NewsKeywordService
    {
        #region 单例模式getInstance
        /// <summary>
        /// The constructor is private, so Instance is the only way to get this object.
        /// </summary>
        private static NewsKeywordService _instance;
        /// <summary>
        /// 单例类的公开的静态的获取实例方法
        /// </summary>
        /// <returns></returns>
        public static NewsKeywordService Instance()
        {
            if (_instance == null)
            {
                _instance = new NewsKeywordService();
            }
            return _instance;
        }
        #endregion

        /// <summary>
        /// 私有化构造防止new
        /// </summary>
        private NewsKeywordService()
        {
        }

        /// <summary>
        /// 获取新闻关键字信息
        /// </summary>
        /// <param name="id">新闻关键字ID</param>
        /// <returns></returns>
        public NewsKeyword GetDetail(int id)
        {
            // Read straight from persistence with no caching, unlike the full list.
            return (NewsKeyword)PersistenceService.Instance().Get(typeof(NewsKeyword), id);
        }

        /// <summary>
        /// 保存新闻关键字信息
        /// </summary>
        /// <param name="model">新闻关键字model</param>
        public void Save(NewsKeyword model)
        {
            // A null model is logged and ignored, not thrown.
            if (model == null)
            {
                LOG.WriteLine("新闻关键字，保存内容不能为空！");
                return;
            }
            // Saving does not clear the cached keyword list, so a new or changed keyword reaches
            // ChangeNewsKeyword only after that entry expires or is removed.
            PersistenceService.Instance().SaveOrUpdate(model);
        }

        /// <summary>
        /// 获取所有新闻关键字
        /// </summary>
        /// <returns>返回所有新闻关键字</returns>
        public IList GetAllNewsKeyword()
        {
            string keyValue = "NewsKeyword#GetAllNewsKeyword";
            // On a miss the cache calls GetNullNesKeyWord<IList> to load the list, then keeps it
            // for one day.
            return DataCache.Instance().GetCache<IList>(keyValue, DateTime.Now.AddDays(1), GetNullNesKeyWord<IList>);
        }
        public T GetNullNesKeyWord<T>()
        {
            // Newest first matters for overlapping keywords. If "AB" is newer than "A", "AB" is
            // linked first, and when "A" is processed its occurrence inside that anchor is matched
            // by the anchor alternative and kept unchanged.
            string hql = "From NewsKeyword Order By CreateDate desc ";
            return (T)PersistenceService.Instance().Find(hql);
        }

        /// <summary>
        /// 改变新闻内容
        /// </summary>
        /// <param name="content">新闻内容</param>
        /// <returns>返回改变后的新闻内容</returns>
        public string ChangeNewsKeyword(string content)
        {
            // Unlike Save, empty content is both logged and thrown.
            if (string.IsNullOrEmpty(content))
            {
                LOG.WriteLine("新闻内容不能为空！");
                throw new Exception("新闻内容不能为空！");
            }
            IList list = GetAllNewsKeyword();
            foreach (NewsKeyword newsKeyword in list)
            {
                // Skips the regex for keywords that do not appear in the text at all.
                if (content.IndexOf(newsKeyword.Keyword) > -1)
                {
                    // Every occurrence is linked except those inside anchors (also the ones added for
                    // earlier keywords) or inside a tag, such as a LinkUrl.
                    content = System.Text.RegularExpressions.Regex.Replace(content, "(?is:<a\\b.*?</a>)|<[^>]*>|" + System.Text.RegularExpressions.Regex.Escape(newsKeyword.Keyword), m => m.Value != newsKeyword.Keyword ? m.Value : string.Format("<a href=\"{0}\" target=\"_blank\" style=\"color:#003EB2;text-decoration:underline;\">{1}</a>",newsKeyword.LinkUrl,newsKeyword.Keyword));
                }
            }
            return content;
        }
    }
}
