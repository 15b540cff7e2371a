/*
 * Returns the schools of the visitor's current city or, when no city is set, of the current
 * province. The current IDs come as strings from CityService and ProvinceService. An empty string
 * or "0" means unset, and an ID that does not parse gives null. Lists are cached in DataCache for
 * 20 minutes under keys such as "GetByCityID12" or "GetByProvinceID3".
 */
namespace MIROVIA.Services
{
    using DomainModel.Entities;
    using MIROVIA.AF.Cache;
    using MIROVIA.AF.Persistence;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    public sealed class SchoolService
    {
        private static SchoolService _instance;
        public static SchoolService Instance()
        {
            if (_instance == null)
            {
                _instance = new SchoolService();
            }
            return _instance;
        }

        private SchoolService()
        {
        }

        /// <summary>
        /// The city takes precedence over the province. City "12" queries city 12 even when a
        /// province is set. With city "0" and province "3", province 3 is used. With both unset,
        /// the result is null.
        /// </summary>
        public IList GetCurrentCityOrProvinceSchool()
        {
            string cityID = CityService.Instance().GetCurrentCityID();
            if (string.IsNullOrEmpty(cityID) || (cityID == "0"))
            {
                string provinceID = ProvinceService.Instance().GetCurrentProvinceID();
                if (string.IsNullOrEmpty(provinceID) || (provinceID == "0"))
                {
                    return null;
                }
                int intProvinceD = 0;
                if (int.TryParse(provinceID, out intProvinceD))
                {
                    return this.GetByProvinceID(intProvinceD);
                }
                return null;
            }
            int intCityID = 0;
            if (int.TryParse(cityID, out intCityID))
            {
                return this.GetByCityID(intCityID);
            }
            return null;
        }

        public IList GetByCityID(int cityID)
        {
            // IDs below 1 throw instead of returning null.
            if (cityID < 1)
            {
                throw new Exception("城市ID非法！");
            }
            string key = "GetByCityID" + cityID;
            if (DataCache.Instance().Get(key) == null)
            {
                string hql = "From School Where CityID=" + cityID;
                IList list = PersistenceService.Instance().Find(hql);
                // Null and empty results are returned without caching, so a city with no schools
                // queries the database again on every call.
                if (list == null)
                {
                    return null;
                }
                if (list.Count < 1)
                {
                    return null;
                }
                // The list is read back from the cache after it is stored, so both branches return
                // through the same line.
                DataCache.Instance().Set(key, list, DateTime.Now.AddMinutes(20.0));
            }
            return (IList)DataCache.Instance().Get(key);
        }

        public IList GetByProvinceID(int provinceID)
        {
            if (provinceID < 1)
            {
                throw new Exception("provinceID非法！");
            }
            string key = "GetByProvinceID" + provinceID;
            if (DataCache.Instance().Get(key) == null)
            {
                string hql = "From School Where ProvinceID=" + provinceID;
                IList list = PersistenceService.Instance().Find(hql);
                if (list == null)
                {
                    return null;
                }
                if (list.Count < 1)
                {
                    return null;
                }
                DataCache.Instance().Set(key, list, DateTime.Now.AddMinutes(20.0));
            }
            return (IList)DataCache.Instance().Get(key);
        }
    }
}
