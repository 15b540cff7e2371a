/*
 * Reads and writes Friendlink entries through persistence and caches the visible list for two days
 * under a single key. Save does not touch that cache, so ClearCache, which removes cached entries
 * grouped under the Friendlink class name, is how changes can show before the two days run out.
 */
using System;
using System.Collections.Generic ;
using System.Collections;
using MIROVIA.AF.Cache;
using MIROVIA.AF.Persistence;
using DomainModel.Entities;

namespace MIROVIA.Services
{
    public sealed class FriendlinkService
    {
        private static FriendlinkService _instance;
        public static FriendlinkService Instance()
        {
            if (_instance == null)
            {
                _instance = new FriendlinkService();
            }
            return _instance;
        }
        private FriendlinkService() { }
        public void Save(Friendlink model)
        {
            if (model == null) throw new Exception("对象不能为空！");
            try
            {
                PersistenceService.Instance().SaveOrUpdate(model);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        public Friendlink GetDetailByID(int id)
        {
            // IDs below 1 return null without any database call.
            if (id < 1)
            {
                return null;
            }
            else
            {
                return (Friendlink)PersistenceService.Instance().Get(
                    typeof(Friendlink), id);
            }
        }
        

        public IList GetAllList(){
            string cacheKey = "Friendlink#GetAllList";
            if (DataCache.Instance().Get(cacheKey) == null)
            {
                // Lists only rows with IsDel=0 and IsNew=0, highest Rank first.
                string queryString = "From Friendlink f Where f.IsDel=0 and f.IsNew=0 Order By f.Rank desc";


                IList list = PersistenceService.Instance().Find(queryString);
                if (list == null) return null;
                // An empty result returns null and is not cached, so the query runs again on each
                // call until data exists.
                if (list.Count < 1) return null;
                DataCache.Instance().Set(cacheKey, list, DateTime.Now.AddDays(2));

            }
            return (IList)DataCache.Instance().Get(cacheKey);
        }
        public IList Find(int currentPage, int PageSize, ref int pageCount, string queryString, string orderByString)
        {
             // Paged pass-through with no bound values; persistence fills in pageCount through the
             // ref parameter.
             return PersistenceService.Instance().Find(currentPage, PageSize, ref pageCount, queryString, null, orderByString);  


        }
        public void ClearCache()
        {
            DataCache.Instance().RemoveClassExpireCache("Friendlink");
        }
        
    }
}
