/*
 * Lists teacher titles grouped by category. GetAllStanding walks every name of the TeacherStanding
 * enum and uses each name's numeric value as a parent ID. It pairs each name with the child titles
 * that GetStandingByFatherID returns, and that method caches each parent's list for a day.
 */
using System;
using System.Collections.Generic;
using MIROVIA.AF.Persistence;
using MIROVIA.Enums;
using System.Collections;
using MIROVIA.AF.Cache;
using DomainModel.Entities;
namespace MIROVIA.Services
{
    public sealed class StandingService
    {
        #region 单体模式
        private static StandingService _instance = null;
        public static StandingService Instance()
        {
            if (_instance == null)
            {
                _instance = new StandingService();
            }
            return _instance;
        } 
        #endregion
        private StandingService()
        { }

        /// <summary>
        /// 获取所有职称信息
        /// </summary>
        public IList GetAllStanding()
        {
            string[] teacherStandingType;
            //教员类型
            teacherStandingType = Enum.GetNames(typeof(TeacherStanding));
            // Each element is an object[2] holding the enum name at index 0 and, at index 1, the
            // child list or null when the category has none.
            IList standingsByType = new List<object[]>();
            object[] standings;
            IList standingInfo;
            foreach(string ts in teacherStandingType)
            {
                standings = new object[2];
                standings[0] = ts;
                //获取枚举的值，即父ID
                int fatherID =(int)(TeacherStanding) Enum.Parse(typeof(TeacherStanding),ts);
                //根据父ID加载对应的子职称
                standingInfo = GetStandingByFatherID(fatherID);
                standings[1] = standingInfo;
                standingsByType.Add(standings);
            }
            return standingsByType;
        }


        /// <summary>
        /// 根据父ID获取子职称
        /// </summary>
        public IList GetStandingByFatherID(int fatherID)
        {
            string key = "GetStandingByFatherID" + fatherID.ToString();
            if (DataCache.Instance().Get(key) == null)
            {
                // The parent ID is an int, so it is concatenated without quoting or escaping.
                string sql = "From Standing Where TeacherStanding="+fatherID;
                IList list = PersistenceService.Instance().Find(sql);
                // A null or empty result is returned as null and not cached, so a category without
                // titles is queried on every call.
                if (list == null)
                {
                    return null;
                }
                if (list.Count < 1)
                {
                    return null;
                }
                DataCache.Instance().Set(key, list, DateTime.Now.AddDays(1));
          }
            return DataCache.Instance().Get(key) as IList;
        }



    }
}
