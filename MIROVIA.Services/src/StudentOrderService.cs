/*
 * Manages StudentOrder records, with a cache in front of two lookups: one keyed by ID and one
 * keyed by OrderID, both under the prefix from StudentOrder.GetCacheKey(). Save writes through
 * persistence and then evicts both keys, so changes made through Save, Del or Close are reloaded
 * on the next lookup. Listing methods build HQL filters and pass them to the paged Find. The
 * statistics methods count applications or orders, and the order totals are cached for one minute.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using MIROVIA.Enums;
using DomainModel.Entities;
using MIROVIA.AF.Persistence;
using MIROVIA.AF.Cache;

namespace MIROVIA.Services
{
    public sealed class StudentOrderService
    {
        /// <summary>
        /// Shared instance, created on first use by Instance().
        /// </summary>
        private static StudentOrderService _instance;

        public static StudentOrderService Instance()
        {
            if (_instance == null)
            {
                _instance = new StudentOrderService();
            }
            return _instance;
        }

        private StudentOrderService() { }

        public void Save(StudentOrder entiti)
        {
            if (entiti == null) throw new Exception("保存订单时订单不能为null");
            PersistenceService.Instance().SaveOrUpdate(entiti);
            // Both key forms are removed because the same order can be cached under either one.
            // For example, ID 7 with OrderID "A1" clears prefix+"7" and prefix+"A1".
            string CacheKey = StudentOrder.GetCacheKey() + entiti.ID;
            DataCache.Instance().Remove( CacheKey);
            DataCache.Instance().Remove(StudentOrder.GetCacheKey() + entiti.OrderID);
        }
        public StudentOrder GetStudentOrder(string ID)
        {
            if (string.IsNullOrEmpty(ID)) throw new Exception("获取订单时ID不能为空");
            string cacheKey = StudentOrder.GetCacheKey() + ID;
            if (DataCache.Instance().Get(cacheKey) == null)
            {
                // The loaded order is cached with no expiry argument, then read back from the
                // cache to return.
                StudentOrder s = (StudentOrder)PersistenceService.Instance().Get(typeof(StudentOrder), ID);
                DataCache.Instance().Set(cacheKey, s);
                return (StudentOrder)DataCache.Instance().Get(cacheKey);
            }
            else
            {
                return (StudentOrder)DataCache.Instance().Get(cacheKey);
            }
        }

        public StudentOrder GetStudentOrderByOrderID(string OrderID)
        {
            if (string.IsNullOrEmpty(OrderID)) throw new Exception("获取学员订单信息时OrderID不能为空");
            string cacheKey = StudentOrder.GetCacheKey() + OrderID;
            if (DataCache.Instance().Get(cacheKey) == null)
            {
                string queryString = "From StudentOrder s Where s.OrderID=?";

                // The positional parameter is bound to OrderID.
                IList values = PersistenceService.Instance().Find(queryString, OrderID);
                if (values == null) return null;
                if (values.Count < 1) return null;



                StudentOrder s = (StudentOrder)values[0];
                // An order with no application attached gets the agreed application for its
                // OrderID before it is cached, so cached orders carry it.
                if (s.StudentOrderApplication == null)
                {
                    s.StudentOrderApplication = StudentOrderApplicationService.Instance().GetAggreeApplication(s.OrderID);
                }
                DataCache.Instance().Set(cacheKey, s);
                return (StudentOrder)DataCache.Instance().Get(cacheKey);
            }
            else
            {
                return (StudentOrder)DataCache.Instance().Get(cacheKey);
            }
        }

        public void Del(string ID)
        {
            if (string.IsNullOrEmpty(ID)) throw new Exception("删除订单时ID不能为空");
            // Loads straight from persistence rather than from the cache, so the flag is set on
            // the stored row.
            StudentOrder s = (StudentOrder)PersistenceService.Instance().Get(typeof(StudentOrder), ID);
            if (s == null) throw new Exception("删除订单时" + ID + "订单不存在！");
            s.IsDel = true;
            // Save already evicts both keys; the Remove below clears the ID key once more.
            Save(s);
            string cacheKey = StudentOrder.GetCacheKey() + ID;
            DataCache.Instance().Remove( cacheKey);
        }
        public void Close(string ID)
        {
            if (string.IsNullOrEmpty(ID)) throw new Exception("关闭订单时ID不能为空");
            StudentOrder s = (StudentOrder)PersistenceService.Instance().Get(typeof(StudentOrder), ID);
            if (s == null) throw new Exception("关闭订单时" + ID + "订单不存在！");
            // Closing sets the state and CloseDate; it does not mark the order as deleted.
            s.OrderState = OrderState.Close;
            s.CloseDate = DateTime.Now;
            Save(s);
            string cacheKey = StudentOrder.GetCacheKey() + ID;
            DataCache.Instance().Remove( cacheKey);
            
        }

        public IList FindByProvinceIDAndCityID(int ProvinceID, int CityID, string SortStr, int currentPage, int pageSize, ref int PageCount)
        {
            // Deleted orders are always excluded. A ProvinceID or CityID of 0 or less leaves that
            // filter out, so (3, 0) gives "... IsDel=0  and ProvinceID=3".
            string queryString = " From StudentOrder Where IsDel=0 ";

            if (ProvinceID > 0)
            {
                queryString = queryString + " and ProvinceID=" + ProvinceID;
            }

            if (CityID > 0)
            {
                queryString = queryString + " and CityID=" + CityID;
            }

            // A null or empty sort string falls back to newest CreateDate first, then highest ID.
            if (string.IsNullOrEmpty(SortStr))
            {
                SortStr = " Order By CreateDate Desc,ID Desc ";
            }

            return this.Find(queryString, SortStr, currentPage, pageSize, ref  PageCount);
        }

        /// <summary>
        /// 分页
        /// </summary>
        /// <param name="queryString">查询对象的语句</param>
        /// <param name="SortString">排序语句</param>
        /// <param name="currentPage">当前页数</param>
        /// <param name="pageSize">每页条数</param>
        /// <param name="PageCount">总条数</param>
        /// <returns></returns>
        public IList Find(string queryString,string SortString, int currentPage, int pageSize, ref int PageCount)
        {
            if (string.IsNullOrEmpty(queryString)) throw new Exception(" queryString不能为空");
            // No parameter values are bound, so every filter must already be written into
            // queryString.
            return PersistenceService.Instance().Find(currentPage, pageSize, ref PageCount, queryString, null,SortString);
        }

        #region 统计
        /// <summary>
        /// 组织一个老师的应答总数
        /// </summary>
        /// <param name="TeacherSarialNumber">老师的序列号</param>
        /// <returns></returns>
        public int GetApplicationCount(string TeacherSarialNumber)
        {
            if (string.IsNullOrEmpty(TeacherSarialNumber)) return 0;
            // "1=1" lets more conditions be added with "and". The count comes from loading every
            // matching application and taking the list length.
            string queryString = "From StudentOrderApplication Where 1=1 and TeacherSerialNo=? ";
            System.Collections.IList result = PersistenceService.Instance().Find(queryString, TeacherSarialNumber);
            if (result == null) return 0;
            return result.Count;
        }

        /// <summary>
        /// 取得一个教员，预约成功的总数
        /// </summary>
        /// <param name="TeacherSarialNumber">老师的序列号</param>
        /// <returns></returns>
        public int GetSuccessApplicationCount(string TeacherSarialNumber)
        {
            if (string.IsNullOrEmpty(TeacherSarialNumber)) return 0;
            // Same as GetApplicationCount, plus a filter on the numeric value of
            // StudentOrderApplicationState.Succes.
            string queryString = "From StudentOrderApplication Where 1=1 and TeacherSerialNo=? and StudentOrderApplicationState=" + ((int)StudentOrderApplicationState.Succes).ToString() + " ";
            System.Collections.IList result = PersistenceService.Instance().Find(queryString, TeacherSarialNumber);
            if (result == null) return 0;
            return result.Count;
        }
        /// <summary>
        /// 获取订单总数
        /// </summary>
        /// <returns></returns>
        public int GetCount()
        {
            string CacheKey = "StudentOrder#GetCount";

            if (DataCache.Instance().Get(CacheKey) == null)
            {
                int count = 0;
                // Counts every order, including deleted ones.
                string countQuery = "select count(s) from StudentOrder s";
                ArrayList Values = PersistenceService.Instance().Enumerable(countQuery);
                // The first row of the count result is parsed through its string form; a value
                // that does not parse as an int throws.
                if (!int.TryParse(Values[0].ToString(), out count))
                {
                    throw new Exception("获取订单总数失败");
                }
                // Cached for one minute, so the total can trail new orders by up to a minute.
                DataCache.Instance().Set(CacheKey, count, DateTime.Now.AddMinutes(1));
            }
            return (int)DataCache.Instance().Get(CacheKey);
        }

        /// <summary>
        /// 获取今天订单数
        /// </summary>
        /// <returns></returns>
        public int GetTedayCount()
        {
            string CacheKey = "StudentOrder#GetTedayCount";
            if (DataCache.Instance().Get(CacheKey) == null)
            {
                int count = 0;
                // The range runs from 00:00:00 to 23:59:59 of today's yyyy-MM-dd date, taken from
                // the server clock.
                string countQuery = "select count(s) from StudentOrder s Where s.CreateDate>='" + DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00' and s.CreateDate<='" + DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59'";
                ArrayList Values = PersistenceService.Instance().Enumerable(countQuery);
                if (!int.TryParse(Values[0].ToString(), out count))
                {
                    throw new Exception("获取当日订单总数失败");
                }
                // The cache key holds no date, so just after midnight the previous day's count can
                // be returned for up to a minute.
                DataCache.Instance().Set(CacheKey, count, DateTime.Now.AddMinutes(1));
            }
            return (int)DataCache.Instance().Get(CacheKey);
        }
        #endregion
    }
}
