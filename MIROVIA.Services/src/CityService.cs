/*
 * Looks up, caches and persists City records through the shared persistence and data-cache
 * singletons, and keeps the visitor's chosen city in a cookie. Name lookups go through a one-day
 * cache keyed by "City#" plus the ID, while the other queries hit persistence on every call.
 * Opening a city also opens its parent province through ProvinceService, so province state follows
 * city state upward; closing a city touches only the city. Callers reach every method through
 * Instance(), which creates one shared object on first use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using MIROVIA.AF.Cache;
using MIROVIA.AF.Persistence;
using DomainModel.Entities;
using MIROVIA.Enums;



namespace MIROVIA.Services
{
    /// <summary>
    /// 城市服务
    /// </summary>
    public sealed class CityService
    {
        /// <summary>
        /// Holds the one shared instance; it is created on the first call to Instance and reused
        /// after that.
        /// </summary>
        private static CityService _instance;

        public static CityService Instance()
        {
            if (_instance == null)
            {
                _instance = new CityService();
            }
            return _instance;
        }

        /// <summary>
        /// Private, so callers must go through Instance().
        /// </summary>
        private CityService() { }

        /// <summary>
        /// 获取城市名称
        /// </summary>
        /// <param name="CityID">城市ID</param>
        /// <returns></returns>
        public string GetCityName(int CityID)
        {
            if (string.IsNullOrEmpty(CityID.ToString())) throw new Exception("GetPovinceName 的参数不能为空");
            // For example, CityID 12 gives the key "City#12"; the same key is read back at the
            // end, so the two must match.
            string cachkey = "City#" + CityID.ToString();
            // On a cache miss, the city is loaded and the whole entity is cached for one day; on a
            // hit the query is skipped.
            if (DataCache.Instance().Get(cachkey) == null)
            {
                City p = new City();
                // The ID is bound to the named parameter ":CID" in string form.
                IList list = PersistenceService.Instance().FindByNamedParam("from City where CityID=:CID ", "CID", CityID.ToString());

                if (list == null) throw new Exception("GetPovinceName 的参数所对应的市名不存在");
                // Only the first match is cached. An unknown ID returns an empty string and caches
                // nothing, so it is queried again on every call.
                if (list.Count > 0)
                {
                    p = (City)list[0];
                    DataCache.Instance().Set(cachkey, p, DateTime.Now.AddDays(1));
                }
                else
                {
                    return string.Empty;
                }
            }
            // Both the hit path and the miss path return the name from the cached entity rather
            // than from p.
            return ((City)DataCache.Instance().Get(cachkey)).CityName.ToString();
        }

        /// <summary>
        /// 获取当前城市ID
        /// </summary>
        /// <returns></returns>
        public string GetCurrentCityID()
        {
            Cookie myCookie = new Cookie();
            // Returns whatever the cookie helper gives for "CityID"; no parsing or checking is
            // done here.
            string CityID=myCookie.getCookie("CityID");
            myCookie = null;
            return CityID;


        }
        /// <summary>
        /// 设置当前城市ID
        /// </summary>
        /// <param name="CityID"></param>
        public void SetCurrentCityID(string CityID)
        {
            Cookie myCookie = new Cookie();
            // Writes the value under "CityID" with a lifetime argument of 365, the same name
            // GetCurrentCityID reads.
            myCookie.setCookie("CityID", CityID, 365);
            myCookie = null;
        }
        /// <summary>
        /// 保存一个城市对象
        /// </summary>
        /// <param name="entiti">城市实体</param>
        public void Save(City entiti)
        {
            if (entiti == null) throw new Exception("保存城市对象时不能为null");
            // SaveOrUpdate handles both new and existing cities. The "City#" cache entry used by
            // GetCityName is not touched here, so a renamed city shows its old name until that
            // entry expires.
            PersistenceService.Instance().SaveOrUpdate(entiti);
        }

        /// <summary>
        /// 获取城市对象
        /// </summary>
        /// <param name="Pid">省ID</param>
        /// <returns></returns>
        public IList GetCitysByFather(string Pid)
        {
            // An empty Pid throws, but a non-numeric Pid returns null instead of throwing.
            if (string.IsNullOrEmpty(Pid)) throw new Exception("获取市对象时pid不能为空");
            int fatherID;
            if (!int.TryParse(Pid, out fatherID)) return null;
            // fatherID is an int after TryParse, so only its digits reach the query text.
            string hql = "From City c where c.Father=" + fatherID;
            IList reValue = PersistenceService.Instance().Find(hql);
            // Both a null result and an empty result become null, so callers check for null rather
            // than for an empty list.
            if (reValue == null) return null;
            if (reValue.Count < 1) return null;
            return reValue;
        }

        /// <summary>
        /// 通过编号获取市对象
        /// </summary>
        /// <param name="Cid">编号</param>
        /// <returns></returns>
        public City GetCityByCID(string Cid)
        {
            if (string.IsNullOrEmpty(Cid)) throw new Exception("获取市对象时pid不能为空");
            string hql = "From City c where c.CityID=:CID";
            // If several rows match, only the first is returned.
            IList reValue = PersistenceService.Instance().FindByNamedParam(hql, "CID", Cid);
            if (reValue == null) return null;
            if (reValue.Count < 1) return null;
            return (City)reValue[0];
        }

        /// <summary>
        /// 开放某个城市
        /// </summary>
        /// <param name="Cid"></param>
        /// <returns></returns>
        public bool OpenCity(string Cid)
        {
            City c = GetCityByCID(Cid);
            if (c == null) return false;

            // Father holds the province ID. A missing province makes the method return false
            // before the city is changed.
            Province p = ProvinceService.Instance().GetProvinceByPID(c.Father.ToString());
            if (p == null) return false;

            // The province is written only when it was closed, which avoids a needless save.
            if (p.IsOpen == false)
            {
                p.IsOpen = true;
                ProvinceService.Instance().Save(p);
            }


            // The city is saved after the province, so an exception while saving the province
            // leaves the city unchanged.
            c.IsOpen = true;
            Save(c);
            return true;
        }


        /// <summary>
        /// 关闭某个城市
        /// </summary>
        /// <param name="Cid"></param>
        /// <returns></returns>
        public bool CloseCity(string Cid)
        {
            City c = GetCityByCID(Cid);
            if (c == null) return false;
            // Closing leaves the parent province open even when none of its cities remain open.
            c.IsOpen = false;
            Save(c);
            return true;
        }

        /// <summary>
        /// Unlike GetCitysByFather, this returns an empty result as it is rather than turning it
        /// into null, and it keeps only rows with IsOpen=1.
        /// </summary>
        public IList GetOpenCityList(string Pid)
        {
            if (string.IsNullOrEmpty(Pid)) throw new Exception("省ID不能为空");
            int fatherID;
            if (!int.TryParse(Pid, out fatherID)) return null;
            string queryString = "From City c where Father=" + fatherID + " and c.IsOpen=1";
            return PersistenceService.Instance().Find(queryString);

        }

    }
}
