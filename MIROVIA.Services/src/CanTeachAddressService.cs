/*
 * Builds CanTeachAddress rows for one province and city from the sub-areas of that city. AddFirst
 * queries every Area whose Father equals the city ID, in AreaID order, and saves one address per
 * area, named after that area. When the query returns null or no rows, it saves a single address
 * with a fixed placeholder name instead. Every saved row gets Columns and Orders of 1.
 */
namespace MIROVIA.Services
{
    using DomainModel.Entities;
    using MIROVIA.AF.Persistence;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    public sealed class CanTeachAddressService
    {
        private static CanTeachAddressService _instance;
        /// <summary>
        /// Creates the shared instance on the first call and returns the same object on every later
        /// call.
        /// </summary>
        public static CanTeachAddressService Instance()
        {
            if (_instance == null)
            {
                _instance = new CanTeachAddressService();
            }
            return _instance;
        }

        private CanTeachAddressService()
        {
        }

        /// <summary>
        /// Each call only adds rows and never looks for addresses already stored for the city.
        /// Calling it twice for a city with three areas leaves six rows.
        /// </summary>
        public void AddFirst(int pID, int cID)
        {
            string hql = "From Area a Where a.Father='" + cID + "' order by a.AreaID asc ";
            IList list = PersistenceService.Instance().Find(hql);
            CanTeachAddress newAdd;
            // A null result and an empty list lead to the same single placeholder row, so a city
            // without sub-areas still gets one address.
            if (list == null)
            {
                newAdd = new CanTeachAddress();
                newAdd.CanTeachAddressName = "全部区域";
                newAdd.CityID = cID;
                newAdd.ProvinceID = pID;
                newAdd.Columns = 1;
                newAdd.Orders = 1;
                PersistenceService.Instance().SaveOrUpdate(newAdd);
            }
            else
            {
                if (list.Count < 1)
                {
                    newAdd = new CanTeachAddress();
                    newAdd.CanTeachAddressName = "全部区域";
                    newAdd.CityID = cID;
                    newAdd.ProvinceID = pID;
                    newAdd.Columns = 1;
                    newAdd.Orders = 1;
                    PersistenceService.Instance().SaveOrUpdate(newAdd);
                }
                else
                {
                    foreach (Area area in list)
                    {
                        CanTeachAddress areaAddress = new CanTeachAddress();
                        areaAddress.CanTeachAddressName = area.AreaName;
                        areaAddress.CityID = cID;
                        areaAddress.ProvinceID = pID;
                        areaAddress.Columns = 1;
                        areaAddress.Orders = 1;
                        PersistenceService.Instance().SaveOrUpdate(areaAddress);
                    }
                }
            }
        }
    }
}
