/*
 * Stores SEO records (page URL, title, keywords, description) and applies them to Web Forms pages.
 * Reads go through CacheServer under keys of the form "SEO#" plus the ID or the page URL. Save and
 * Del remove both keys from DataCache, so the next read goes back to the database. SetSEO, on a
 * page's first load, normalises the request path, gets the matching record through GetSeoByUrl and
 * writes the title and two meta tags into the page header. When no record exists for a URL, an
 * unsaved default built from app settings is returned and cached in its place.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Web.UI;
using MIROVIA.AF.Persistence;
using DomainModel.Entities;
using Utility;
using MIROVIA.AF.Cache;
using System.Web.UI.HtmlControls;

namespace MIROVIA.Services
{
    /// <summary>
    /// SEO的增、刪、改、查實現類
    /// </summary>
    public sealed class SEOService
    {
        private static SEOService _instance;
        /// <summary>
        /// 實例化SEO服務類
        /// </summary>
        /// <returns></returns>
        public static SEOService Instance()
        {
            if (_instance == null)
            {
                _instance = new SEOService();
            }
            return _instance;
        }
        /// <summary>
        /// 構造器
        /// </summary>
        private SEOService()
        {

        }
        /// <summary>
        /// 添加或修改一個實體
        /// </summary>
        /// <param name="entiti"></param>
        public void Save(SEO entiti)
        {
            // A null entity throws before anything is saved or removed from the cache.
            if (entiti == null)
            {
                throw new Exception("保存订单时订单不能为null");
            }

            PersistenceService.Instance().SaveOrUpdate(entiti);
            // The keys are built after the save from the entity's current ID and PageUrl. For ID 7
            // and PageUrl "a.aspx" the removed keys are "SEO#7" and "SEO#a.aspx". Only the current
            // URL's entry is removed.
            string strCacheKey = typeof(SEO).Name + "#" + entiti.ID;
            string strCacheKeyByPageUrl =typeof(SEO).Name+"#"+ entiti.PageUrl;

            DataCache.Instance().Remove(strCacheKey);
            DataCache.Instance().Remove(strCacheKeyByPageUrl);
        }
        /// <summary>
        /// 通過ID獲取一個實體
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public SEO GetDetail(int ID)
        {
            string strCacheKey = typeof(SEO).Name + "#" + ID;
            // The delegate runs only when the key is missing from the cache. Its result, including
            // null for an unknown ID, is what the caller receives.
            return (SEO)CacheServer.Instance().GetCache(strCacheKey, 10,
                        delegate()
                        {
                            return (SEO)PersistenceService.Instance().Get(typeof(SEO), ID);
                        }
                        );
        }
        /// <summary>
        /// 刪除一個實體
        /// </summary>
        /// <param name="ID"></param>
        public void Del(int ID)
        {
            // The entity is loaded first so its PageUrl is known for the second cache key. An
            // unknown ID throws instead of returning quietly.
            SEO entiti = (SEO)PersistenceService.Instance().Get(typeof(SEO), ID);
            if (entiti == null)
            {
                throw new Exception("删除订单时" + ID + "订单不存在！");
            }
            string strCacheKey = typeof(SEO).Name + "#" + ID;
            string strCacheKeyByPageUrl = typeof(SEO).Name + "#" + entiti.PageUrl;
            PersistenceService.Instance().Delete(entiti);
            DataCache.Instance().Remove(strCacheKey);
            DataCache.Instance().Remove(strCacheKeyByPageUrl);
        }
        /// <summary>
        /// 查詢實體
        /// </summary>
        /// <param name="queryString">過濾條件</param>
        /// <param name="SortString">排序條件</param>
        /// <param name="currentPage">起始頁</param>
        /// <param name="pageSize">每頁的記錄條數</param>
        /// <param name="PageCount">總頁數</param>
        /// <returns></returns>
        public IList Find(string queryString, string SortString, int currentPage, int pageSize, ref int PageCount)
        {
            // Only an empty filter is rejected. The filter and sort text go straight into the
            // paged query, and the total page count comes back through PageCount.
            if(string.IsNullOrEmpty(queryString))
            {
                throw new Exception(" queryString不能为空");
            }

            return PersistenceService.Instance().Find(currentPage, pageSize, ref PageCount, queryString, null, SortString);
        }

        #region 设置SEO
        /// <summary>
        /// 设置SEO
        /// </summary>
        public void SetSEO(System.Web.UI.Page page)
        {
            // Tags are added only on the first load, not on postbacks.
            if (!page.IsPostBack)
            {
                string url = page.Request.Url.AbsolutePath.ToLower();
                // For example, "/News/List.aspx" becomes "news/list.aspx". Stored PageUrl values
                // must be in this lower-case form, without the leading slash, to match.
                url = url.TrimStart(new char[] { '/' }).Trim().ToLower();
                SEO seoModel =this.GetSeoByUrl(url);
                  

                if (seoModel != null)
                {
                    // "{$T}" in the stored title is replaced with the page's own Title, so "{$T} -
                    // Home" on a page titled "Login" becomes "Login - Home".
                    page.Header.Title = seoModel.Title.ToString().Replace("{$T}", page.Title);

                    // Each call appends new meta elements to the header; keywords and description
                    // become two separate tags.
                    HtmlGenericControl _keywords = new HtmlGenericControl("meta");
                    _keywords.Attributes.Add("name", "keywords");
                    _keywords.Attributes.Add("content", seoModel.KeyWords.ToString());
                    page.Header.Controls.Add(_keywords);

                    HtmlGenericControl _description = new HtmlGenericControl("meta");
                    _description.Attributes.Add("name", "description");
                    _description.Attributes.Add("content", seoModel.Description.ToString());
                    page.Header.Controls.Add(_description);

                    seoModel = null;
                }
            }
        }
        #endregion

        /// <summary>
        /// 根据URL获取SEO信息
        /// </summary>
        /// <param name="pageUrl"></param>
        /// <returns></returns>
        public SEO GetSeoByUrl(string pageUrl)
        {
            if (string.IsNullOrEmpty(pageUrl))
            {
                return null;
            }
            // URL keys share the "SEO#" prefix with ID keys, which is why Save and Del remove both
            // forms.
            string strCacheKey = typeof(SEO).Name + "#" + pageUrl;
            return (SEO)CacheServer.Instance().GetCache(strCacheKey, 1000,
                         delegate()
                         {
                             string hql = "From SEO s Where s.PageUrl='" + pageUrl.Replace("'", "''") + "'";
                             // _SEODetail starts non-null and is set to null only when the query
                             // finds nothing. The else branch is therefore reached only when there
                             // is at least one row, and the first row is used.
                             SEO _SEODetail = new SEO(); 
                                                     
                              IList list = PersistenceService.Instance().Find(hql);
                              if (list == null)
                              {
                                  _SEODetail = null;  
                              }
                              if (list.Count < 1)
                              {
                                  _SEODetail = null;  
                              }

                              // 如果为空就初始化
                              if (_SEODetail == null)
                              {
                                  // Because a missing record falls back to defaults, this method
                                  // returns null only for an empty pageUrl.
                                  _SEODetail = GetSeoNullAddCache(pageUrl);
                              }
                              else
                              { 
                                  _SEODetail = (SEO)list[0]; 
                              }

                              return _SEODetail; 
                         }
                         );
        }

        /// <summary>
        /// Builds an unsaved SEO with ID 0 for the given URL. Title, keywords and description each
        /// come from the matching appSettings key when it exists, and from the built-in text
        /// otherwise.
        /// </summary>
        public SEO GetSeoNullAddCache(string pageUrl)
        {
            SEO _SEO = new SEO();
            string _MetaTitle = System.Configuration.ConfigurationManager.AppSettings["Title"] == null
                ? "好老师在线 - 家教,上海家教,好老师,免费家教,找家教,做家教,家庭教师"
                : System.Configuration.ConfigurationManager.AppSettings["Title"];
            string _MetaKeywords = System.Configuration.ConfigurationManager.AppSettings["keywords"] == null
                ? "家教,上海家教,好老师,免费家教,家庭教师"
                : System.Configuration.ConfigurationManager.AppSettings["keywords"];
            string _MetaDescription = System.Configuration.ConfigurationManager.AppSettings["description"] == null
                ? "好老师在线：（中国家教第一品牌）网址：http://www.tutornet.example 好老师在线提供免费家教服务的专业化网站。家长免费发布求教信息，免费在学员库找到合适的家教。教员可以直接看到求教信息，直接联系家长。我们做到了信息公开，透明，学员，教员直接沟通。使您快速便捷找到合适的家教。"
                : System.Configuration.ConfigurationManager.AppSettings["description"];
            _SEO.PageUrl = pageUrl;
            _SEO.Title = _MetaTitle;
            _SEO.KeyWords = _MetaKeywords;
            _SEO.Description = _MetaDescription;
            _SEO.ID = 0 ;
            return _SEO;
        }
    }
}
