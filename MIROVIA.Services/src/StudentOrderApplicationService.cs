/*
 * Reads and updates StudentOrderApplication records by serial number, order ID and teacher serial
 * number. Each query result is cached in DataCache under a key made of
 * StudentOrderApplication.GetCacheKey() plus the lookup values. Save writes an application and
 * removes the cache entries keyed by its SerialNo, OrderID and TeacherSerialNo, and the
 * state-changing methods remove further keys themselves. Application checks the order's state and
 * looks for an earlier application by the same teacher, then marks the new application Applying
 * and increments the order's ApplicationCount. AgreeTeacherApplications, RefuseTeacherApplication
 * and Del set the Succes, Refuse and Cancel states.
 */
using System;
using System.Collections;
using DomainModel.Entities;
using MIROVIA.AF.Persistence;
using MIROVIA.AF.Cache;
using MIROVIA.Enums;
using MIROVIA.AF.SqlHelper;

namespace MIROVIA.Services
{
    public sealed class StudentOrderApplicationService
    {
        /// <summary>
        /// Instance created on first use; the private constructor makes Instance() the only way to
        /// get one.
        /// </summary>
        private static StudentOrderApplicationService _instance;
        public static StudentOrderApplicationService Instance()
		{
            if (_instance == null)
			{
                _instance = new StudentOrderApplicationService();
            }
            return _instance;
        }
        private StudentOrderApplicationService() { }

        /// <summary>
        /// Reads through the cache. On a miss it queries by SerialNo, caches the first match and
        /// returns it from the cache. When nothing matches it returns null and caches nothing, so
        /// the next call queries again. The key is the prefix plus SerialNo, which is the same key
        /// Save removes.
        /// </summary>
        public StudentOrderApplication GetApplicationBySerialNo(string SerialNo)
        {
            if (string.IsNullOrEmpty(SerialNo))
            {
                throw new Exception("获取订单申请时序列号不能为空");
            }
            string cacheKey = StudentOrderApplication.GetCacheKey() + SerialNo;
            if (DataCache.Instance().Get(cacheKey) == null)
            {
                // Single quotes are doubled, so a value such as A'1 stays inside the quoted
                // literal.
                string hql = "From StudentOrderApplication s Where s.SerialNo='" + SerialNo.Replace("'", "''") + "'";
                IList list = PersistenceService.Instance().Find(hql);
                if (list == null) return null;
                if (list.Count < 1) return null;
                StudentOrderApplication studenntOrderApplication = (StudentOrderApplication)list[0];
                DataCache.Instance().Set(cacheKey, studenntOrderApplication);
                return (StudentOrderApplication)DataCache.Instance().Get(cacheKey);
            }
            return (StudentOrderApplication)DataCache.Instance().Get(cacheKey);
        }

        /// <summary>
        /// Loads directly by primary key without the cache. An empty ID returns null instead of
        /// throwing.
        /// </summary>
        public StudentOrderApplication Get(string ID)
        {
            if (!string.IsNullOrEmpty(ID))
            {
                return (StudentOrderApplication)PersistenceService.Instance().Get(typeof(StudentOrderApplication), ID);
            }
            return null;
        }
        /// <summary>
        /// Uses the same cache pattern, keyed on prefix + SerialNo + TeacherSerialNo. For example,
        /// serial A1 and teacher B2 give the key prefix+A1B2. Del removes this key after
        /// cancelling.
        /// </summary>
        public StudentOrderApplication GetApplication(string SerialNo, string TeacherSerialNo)
        {
            if (string.IsNullOrEmpty(SerialNo) || string.IsNullOrEmpty(TeacherSerialNo))
            {
                throw new Exception("获取订单申请时序列号教员编号不能为空");
            }
            string cacheKey = StudentOrderApplication.GetCacheKey() + SerialNo + TeacherSerialNo;
            if (DataCache.Instance().Get(cacheKey) == null)
            {
                string hql = "From StudentOrderApplication s Where s.SerialNo='" + SerialNo.Replace("'", "''") + "' and s.TeacherSerialNo='" + TeacherSerialNo.Replace("'", "''") + "'";
                IList list = PersistenceService.Instance().Find(hql);
                if (list == null) return null;
                if (list.Count < 1) return null;
                StudentOrderApplication studenntOrderApplication = (StudentOrderApplication)list[0];
                DataCache.Instance().Set(cacheKey, studenntOrderApplication);
                return (StudentOrderApplication)DataCache.Instance().Get(cacheKey);
            }
            return (StudentOrderApplication)DataCache.Instance().Get(cacheKey);
        }

        /// <summary>
        /// 获取订单申请信息
        /// </summary>
        /// <param name="OrderID"></param>
        /// <returns></returns>
        public StudentOrderApplication GetAggreeApplication(string OrderID)
        {
            if (string.IsNullOrEmpty(OrderID))
            {
                throw new Exception("获取订单申请时订单ID不能为空");
            }
            string cacheKey = StudentOrderApplication.GetCacheKey() + "GetAggreeApplication" + OrderID;
            if (DataCache.Instance().Get(cacheKey) == null)
            {
                string hql = "From StudentOrderApplication s Where s.OrderID='" + OrderID.Replace("'", "''") + "' and s.StudentOrderApplicationState=" + (int)StudentOrderApplicationState.Succes + "";

                IList list = PersistenceService.Instance().Find(hql);
                if (list == null) return null;
                if (list.Count < 1) return null;
                StudentOrderApplication studenntOrderApplication = (StudentOrderApplication)list[0];
                DataCache.Instance().Set(cacheKey, studenntOrderApplication);
                return (StudentOrderApplication)DataCache.Instance().Get(cacheKey);
            }
            return (StudentOrderApplication)DataCache.Instance().Get(cacheKey);
        }

        /// <summary>
        /// Caches the whole list of applications for an order under prefix + OrderID, and Save
        /// removes that key whenever it saves an application for the order. An empty result returns
        /// null rather than an empty list.
        /// </summary>
        public IList GetApplicationsByOrderID(string OrderID)
        {
            if (string.IsNullOrEmpty(OrderID))
            {
                throw new Exception("获取订单申请时订单ID不能为空");
            }
            string cacheKey = StudentOrderApplication.GetCacheKey() + OrderID;
            if (DataCache.Instance().Get(cacheKey) == null)
            {
                string hql = "From StudentOrderApplication s Where s.OrderID='" + OrderID.Replace("'", "''") + "'";

                IList list = PersistenceService.Instance().Find(hql);
                if (list == null) return null;
                if (list.Count < 1) return null;
                DataCache.Instance().Set(cacheKey, list);
                return (IList)DataCache.Instance().Get(cacheKey);
            }
            return (IList)DataCache.Instance().Get(cacheKey);
        }

        /// <summary>
        /// Works like the order lookup but per teacher serial number. Save removes the key prefix +
        /// TeacherSerialNo.
        /// </summary>
        public IList GetApplicationsByTeacherSerialNo(string TeacherSerialNo)
        {
            if (string.IsNullOrEmpty(TeacherSerialNo))
            {
                throw new Exception("获取订单申请时TeacherSerialNo不能为空");
            }
            string cacheKey = StudentOrderApplication.GetCacheKey() + TeacherSerialNo;
            if (DataCache.Instance().Get(cacheKey) == null)
            {
                string hql = "From StudentOrderApplication s Where s.TeacherSerialNo='" + TeacherSerialNo.Replace("'", "''") + "'";

                IList list = PersistenceService.Instance().Find(hql);
                if (list == null) return null;
                if (list.Count < 1) return null;
                DataCache.Instance().Set(cacheKey, list);
                return (IList)DataCache.Instance().Get(cacheKey);
            }
            return (IList)DataCache.Instance().Get(cacheKey);
        }

        /// <summary>
        /// Returns the applications of one teacher for one order. CheckApplicaton and Application
        /// treat any non-empty result as an earlier application. Its key, prefix + OrderID +
        /// TeacherSerialNo, is the one Application removes before checking.
        /// </summary>
        public IList GetApplicationByOrderIDAndTeacherNo(string OrderID, string TeacherSerialNo)
        {
            if (string.IsNullOrEmpty(OrderID) || string.IsNullOrEmpty(TeacherSerialNo))
            {
                throw new Exception("获取订单申请时订单ID和TeacherSerialNo不能为空");
            }
            string cacheKey = StudentOrderApplication.GetCacheKey() + OrderID + TeacherSerialNo;
            if (DataCache.Instance().Get(cacheKey) == null)
            {
                string hql = "From StudentOrderApplication s Where s.OrderID='" + OrderID.Replace("'", "''") + "' and s.TeacherSerialNo='" + TeacherSerialNo.Replace("'", "''") + "'";

                IList list = PersistenceService.Instance().Find(hql);
                if (list == null) return null;
                if (list.Count < 1) return null;
                DataCache.Instance().Set(cacheKey, list);
                return (IList)DataCache.Instance().Get(cacheKey);
            }
            return (IList)DataCache.Instance().Get(cacheKey);
        }


        /// <summary>
        /// Persists first, then removes the three cache keys built from the entity's own SerialNo,
        /// OrderID and TeacherSerialNo. Later lookups by those values then read the saved state
        /// again.
        /// </summary>
        public void Save(StudentOrderApplication entiti)
        {
            if (entiti == null)
            {
                throw new Exception("保存申请时不能为空");
            }
            PersistenceService.Instance().SaveOrUpdate(entiti);
            string cacheKey = StudentOrderApplication.GetCacheKey() + entiti.SerialNo;
            DataCache.Instance().Remove(cacheKey);
            DataCache.Instance().Remove(StudentOrderApplication.GetCacheKey() + entiti.OrderID);
            DataCache.Instance().Remove(StudentOrderApplication.GetCacheKey() + entiti.TeacherSerialNo);
        }


        /// <summary>
        /// Soft delete: the application is kept, marked Cancel with a new LastModified, and saved,
        /// and a missing application throws. The combined SerialNo + TeacherSerialNo key is removed
        /// here because Save does not remove it.
        /// </summary>
        public void Del(string SerialNo, string TeacherSerialNo)
        {
            StudentOrderApplication model = GetApplication(SerialNo, TeacherSerialNo);
            if (model == null)
            {
                throw new Exception("对不起您操作的申请不存在或已经删除");
            }
            model.LastModified = System.DateTime.Now;
            model.StudentOrderApplicationState = StudentOrderApplicationState.Cancel;
            Instance().Save(model);
            string cacheKey = StudentOrderApplication.GetCacheKey() + SerialNo + TeacherSerialNo;
            DataCache.Instance().Remove(cacheKey);
        }

        /// <summary>
        /// 检测教员对此订单是否可以申请
        /// </summary>
        /// <param name="orderID"></param>
        /// <param name="TeacherSarialNumber"></param>
        public void CheckApplicaton(string orderID, string TeacherSarialNumber)
        {
            // Only validates and writes nothing. It throws if the order is missing, is in the
            // Succeed or Close state, or already has an application from this teacher, and returns
            // normally when the teacher may apply. The pair lookup it uses may be served from the
            // cache.
            StudentOrder so = StudentOrderService.Instance().GetStudentOrderByOrderID(orderID);
            if (so == null)
            { 
                throw new Exception("订单不存在");
            }
            if (so.OrderState == OrderState.Succeed)
            {
                throw new Exception("订单已经成交，现在已经不能再次申请了。");
            }
            if (so.OrderState == OrderState.Close)
            {
                throw new Exception("订单已经关闭，现在已经不能再次申请了。");
            }
            IList soaList = StudentOrderApplicationService.Instance().GetApplicationByOrderIDAndTeacherNo(orderID, TeacherSarialNumber);
            if (soaList != null && soaList.Count > 0)
            {
                so = null;
                throw new Exception("您之前已经对此订单申请过了，不能再次申请！");
            }
            so = null;
        }

        /// <summary>
        /// 教员对订单进行申请处理
        /// </summary>
        /// <param name="soa"></param>
        /// <returns></returns>
        public bool Application(StudentOrderApplication soa)
        {
            if (soa == null)
            {
                throw new Exception("申请内容不能为空");
            }
            // The order ID and teacher serial number are read from the application itself, so both
            // must be set before the call.
            string orderID = soa.OrderID;
            string TeacherSarialNumber = soa.TeacherSerialNo;
            StudentOrder so = StudentOrderService.Instance().GetStudentOrderByOrderID(orderID);
           
            if (so == null) 
            {
                throw new Exception("订单不存在");
            }
            if (so.OrderState == OrderState.Succeed)
            {
                throw new Exception("订单已经成交，现在已经不能再次申请了。");
            }
            if (so.OrderState == OrderState.Close)
            {
                throw new Exception("订单已经关闭，现在已经不能再次申请了。");
            }
            // The pair key is removed first so the duplicate check below reads the database
            // instead of an earlier cached result.
            string key = StudentOrderApplication.GetCacheKey() + orderID + TeacherSarialNumber;
            DataCache.Instance().Remove(key);
            IList soaList = StudentOrderApplicationService.Instance().GetApplicationByOrderIDAndTeacherNo(orderID, TeacherSarialNumber);
            if (soaList != null && soaList.Count > 0)
            {
                so = null; 
                soa = null;
                throw new Exception("您之前已经对此订单申请过了，不能再次申请！");
            }            
            //订单申请数加1
            so.ApplicationCount += 1; 
            // The order's ApplicationCount is raised in memory first but saved only after these
            // login and identity checks. If they throw, nothing is persisted. The caller must be
            // logged in as the teacher whose serial number is on the application.
            Teacher teacher = TeacherService.Instance().GetCurrentUser();
            if (teacher == null)
            {
                throw new Exception("用户未登录");
            }
            if (teacher.SarialNumber != TeacherSarialNumber)
            {
                throw new Exception("申请者信息前后不致");
            }
            // New applications start in the Applying state. The application and the updated order
            // are saved next, and the removals that follow clear the order entry, the
            // serial-number entry and the pair entry, so readers see the new state.
            soa.StudentOrderApplicationState = StudentOrderApplicationState.Applying;
            //保存此申请
            this.Save(soa);
            StudentOrderService.Instance().Save(so);
            //更新此订单缓存
            string orderApplyKey = StudentOrder.GetCacheKey() + so.ID;
            DataCache.Instance().Remove(orderApplyKey);
            //更新此申请缓存
            string applicationKey = StudentOrderApplication.GetCacheKey() + soa.SerialNo;
            DataCache.Instance().Remove(applicationKey);
            //更新此订单指定教员缓存
            string orderTeacherKey = StudentOrderApplication.GetCacheKey() + orderID + TeacherSarialNumber;
            DataCache.Instance().Remove(orderTeacherKey);
            return true;
        }

        /// <summary>
        /// 学员批准一个教员的申请
        /// </summary>
        /// <param name="soa"></param>
        public void AgreeTeacherApplications(StudentOrderApplication soa)
        {
            if (soa == null)
            {
                throw new Exception("学员申请异常");
            }
            // Marks the given application Succes, links it to its order and sets the order to
            // Succeed. After that, CheckApplicaton and Application reject any further application
            // to the order. Other applications to the same order are not changed.
            string OrderID = soa.OrderID;
            StudentOrder studentOrder = StudentOrderService.Instance().GetStudentOrderByOrderID(OrderID);
            if (studentOrder == null)
            {
                throw new Exception("数据异常，请重新操作");
            }
            soa.StudentOrderApplicationState = StudentOrderApplicationState.Succes;
            soa.LastModified = System.DateTime.Now;
            studentOrder.StudentOrderApplication = soa;
            studentOrder.OrderState = OrderState.Succeed;
            //保存此申请
            Instance().Save(soa);
            StudentOrderService.Instance().Save(studentOrder);
            //更新此申请缓存
            string applicationKey = StudentOrderApplication.GetCacheKey() + soa.SerialNo;
            DataCache.Instance().Remove(applicationKey);
            //更新此订单缓存
            string orderApplyKey = StudentOrder.GetCacheKey() + studentOrder.ID;
            DataCache.Instance().Remove(orderApplyKey);
        }

        /// <summary>
        /// Only the application changes, to Refuse with a new LastModified. The order and its
        /// ApplicationCount are left as they are.
        /// </summary>
        public void RefuseTeacherApplication(StudentOrderApplication soa)
        {
            if (soa == null)
            {
                throw new Exception("学员申请异常");
            }
            soa.StudentOrderApplicationState = StudentOrderApplicationState.Refuse;
            soa.LastModified = System.DateTime.Now;
            //保存此申请
            Instance().Save(soa);
            string applicationKey = StudentOrderApplication.GetCacheKey() + soa.SerialNo;
            DataCache.Instance().Remove(applicationKey);
        }
        
    }
}
