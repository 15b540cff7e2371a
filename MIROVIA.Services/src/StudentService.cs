/*
 * Student account service for the web front end. It checks login credentials, resolves the
 * logged-in student from the user ID cookie, saves and soft-deletes students, and supplies cached
 * lists and counts for pages. Page-facing checks report failure through Jscript.AlertAndRedirect
 * and then return instead of throwing. Passwords are compared as MD5 hashes, and every login
 * attempt is logged through LoginDetailService with a success flag. The recent-order lists are
 * cached for ten minutes and the counts for one minute.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using MIROVIA.AF.Cache;
using MIROVIA.AF.Persistence;
using DomainModel.Entities;
using MIROVIA.Enums;
using System.Web.UI.WebControls;
using Utility;

namespace MIROVIA.Services
{
    /// <summary>
    /// 学员服务
    /// </summary>
    public sealed class StudentService
    {
        /// <summary>
        /// Shared instance, created on first use by Instance().
        /// </summary>
        private static StudentService _instance;

        public static StudentService Instance()
        {
            if (_instance == null)
            {
                _instance = new StudentService();
            }
            return _instance;
        }

        /// <summary>
        /// With no access modifier the constructor is private, so Instance() is the only way in.
        /// </summary>
        StudentService() { }

        public string GetStudentDetailUrl(string UserName)
        {
            // The user name is URL-encoded so that spaces and non-ASCII characters survive in the
            // query string.
            return "/StudentList.aspx?StudentName=" + System.Web.HttpUtility.UrlEncode(UserName);
        }

        /// <summary>
        /// 检测当前用户是否是学员
        /// </summary>
        public void CheckMemberStudent()
        {
            // A missing user ID cookie means no one is logged in, so the user is sent to the login
            // page.
            if (string.IsNullOrEmpty(UserService.Instance().GetUserIDCookies()))
            {
                Jscript.AlertAndRedirect("您未登录或长时间未操作请重新登录！", "/login.aspx");
                return;
            }
            else
            {
                MemberType m = UserService.Instance().GetCurrentUserMemberType();
                // A logged-in user whose member type is not S is sent to the student registration
                // page.
                if (m != MemberType.S)
                {
                    Jscript.AlertAndRedirect("您当前的身份不是学员，不能操作学员的功能！请您注册学员。", "/StudentRegister.aspx");
                }
            }
        }

        /// <summary>
        /// 获取当前用户
        /// </summary>
        public Student GetCurrentUser()
        {
            string UserID = UserService.Instance().GetUserIDCookies();
            if (string.IsNullOrEmpty(UserID))
            {
                Jscript.AlertAndRedirect("未登录或长时间未操作，请重新登录！", "/login.aspx");
                return null;
            }
            int id = 0;
            // A cookie value that is not a number is handled the same way as a missing user.
            if (!int.TryParse(UserID, out id))
            {
                Jscript.AlertAndRedirect("用户不存在！", "/Default.aspx");
                return null;
            }
            // Goes through Instance(), which returns this same shared object.
            Student s = StudentService.Instance().GetStudent(id);
            if (s == null)
            {
                Jscript.AlertAndRedirect("用户不存在！", "/Default.aspx");
                return null;
            }
            return s;
        }

        #region 登录准备

        /// <summary>
        /// 检查登录的用户名是否存在
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="Password"></param>
        /// <returns></returns>
        public string CheckStudentLogin(string userName, string Password)
        {
            // Result codes: "-1" means an empty name, "-2" an empty password, "-3" an unknown name
            // or a wrong password, and "-4" a null query result. On success the student's ID is
            // returned as text.
            if (string.IsNullOrEmpty(userName)) return "-1";
            if (string.IsNullOrEmpty(Password)) return "-2";
            try
            {
                string queryString = "from Student u where u.UserName=?";
                IList UserList = PersistenceService.Instance().Find(queryString, userName);
                if (UserList != null)
                {
                    if (UserList.Count > 0)
                    {
                        Student ht = (Student)UserList[0];
                        // The stored password is an MD5 hash, so the entered password is hashed
                        // before the comparison.
                        if (ht.Password.Equals(Utility.Utility.MD5(Password)))
                        {
                            // A success is logged under the stored user name; failures are logged
                            // under the name that was typed.
                            LoginDetailService.Instance().Add(ht.UserName, MemberType.S, true);
                            return ht.ID.ToString();
                        }
                        else
                        {
                            LoginDetailService.Instance().Add(userName, MemberType.S, false);
                            return "-3";
                        }
                    }
                    else
                    {
                        LoginDetailService.Instance().Add(userName, MemberType.S, false);
                        return "-3";
                    }
                }
                else
                {
                    LoginDetailService.Instance().Add(userName, MemberType.S, false);
                    return "-4";
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        /// <summary>
        /// 保存一个学员
        /// </summary>
        /// <param name="entiti"></param>
        public void Save(Student entiti)
        {
            if (entiti == null) throw new Exception("保存学员时参数不能为null");
            PersistenceService.Instance().SaveOrUpdate (entiti);
        }

        /// <summary>
        /// 通过ID获取一个学员
        /// </summary>
        /// <param name="ID">ID</param>
        /// <returns></returns>
        public Student GetStudent(int ID)
        {
            // Zero is allowed; only negative IDs throw.
            if (ID < 0) throw new Exception("ID 不能小于0");
            return (Student)PersistenceService.Instance().Get(typeof(Student), ID);
        }

        /// <summary>
        /// 通过用户名获取学员
        /// </summary>
        /// <param name="UserName"></param>
        /// <returns></returns>
        public Student GetStudentByUserName(string UserName)
        {
            if (string.IsNullOrEmpty(UserName)) throw new Exception("UserName 不能为null");

            IList result = PersistenceService.Instance().Find("from Student s Where s.UserName=?", UserName);
            if (result == null) return null;
            if (result.Count < 1) return null;
            // If several students match, only the first is returned.
            return (Student)result[0];
        }
        /// <summary>
        /// 根据查询语句返回
        /// </summary>
        /// <param name="queryString">查询语句</param>
        /// <returns></returns>
        public IList GetStudentsByHQL(string queryString)
        {
            if (string.IsNullOrEmpty(queryString)) throw new Exception("查询语句不能为空");
            return PersistenceService.Instance().Find(queryString);
        }
        /// <summary>
        /// 删除一个学员
        /// </summary>
        /// <param name="ID">ID</param>
        public void Del(int ID)
        {
            if (ID < 0) throw new Exception("ID 不能小于0");
            Student s = GetStudent(ID);
            // An unknown ID is ignored without error; an existing student is soft-deleted by
            // setting IsDel and saving.
            if (s != null)
            {
                s.IsDel = true;
                Save(s);
            }
        }

        /// <summary>
        /// 分页
        /// </summary>
        /// <param name="queryString">查询语句</param>
        /// <param name="currentPage">当前页数</param>
        /// <param name="pageSize">每页</param>
        /// <param name="values">语句参数</param>
        /// <param name="PageCount">总数</param>
        /// <returns></returns>
        public IList Find(int currentPage, int pageSize, ref int PageCount, string queryString, object[] values, string OrderByStr)
        {
            // Pass-through to the persistence paged Find with bound values and ordering.
            return PersistenceService.Instance().Find(currentPage, pageSize, ref PageCount, queryString, values, OrderByStr);
        }
        #endregion


        /// <summary>
        /// 绑定类型
        /// </summary>
        /// <param name="rblist"></param>
        public void BindList(RadioButtonList rblist)
        {
            rblist.Items.Clear();
            // The items are rebuilt from the StudentType names in declaration order. The display
            // text comes from StudentTypeHelpe and the value is the enum name.
            foreach (string n in Enum.GetNames(typeof(StudentType)))
            {
                rblist.Items.Add(new ListItem(StudentTypeHelpe.GetStudentTypeCHName(n), n));
            }

            // The first item is preselected.
            rblist.Items[0].Selected = true;
        }

        /// <summary>
        /// 获取最近5条学员需求列表
        /// </summary>
        /// <returns></returns>
        public IList GetStudentList(ref int PageCount)
        {
            string cachekey = "GetStudentList";
            string countCacheKey = "GetStudentListCount";
            // Both the list and its count must be in the cache. If either is missing, both are
            // reloaded so they stay in step.
            if (DataCache.Instance().Get(cachekey) == null || DataCache.Instance().Get(countCacheKey) == null)
            {
                //查询
                IList s = PersistenceService.Instance().Find(1, 5, ref PageCount,
                "From StudentOrder Where UserName!='' and Science!='' ", null, null, " Order By RefreshTime desc, CreateDate Desc ");

                // Caches page 1, size 5, of orders with a non-empty UserName and Science, newest
                // RefreshTime first, for ten minutes.
                DataCache.Instance().Set(cachekey, s, DateTime.Now.AddMinutes(10));
                DataCache.Instance().Set(countCacheKey, PageCount, DateTime.Now.AddMinutes(10));
            }
            // PageCount is always set from the cache, so callers get it on a hit as well as on a
            // miss.
            PageCount = (int)DataCache.Instance().Get(countCacheKey);
            return (IList)DataCache.Instance().Get(cachekey);
        }

        /// <summary> 
        /// 获取最近Size条学员需求列表
        /// </summary>
        /// <param name="size"></param>
        /// <returns></returns>
        public IList GetScrollStudentList(int size)
        {
            // The cache key ignores size, so for ten minutes later calls get the list built with
            // whatever size filled the cache first.
            string cachekey = "GetScrollStudentList";
            if (DataCache.Instance().Get(cachekey) == null)
            {
                //查询
                IList s = PersistenceService.Instance().Find(size,
                "From StudentOrder Order By RefreshTime Desc, CreateDate Desc ");

                DataCache.Instance().Set(cachekey, s, DateTime.Now.AddMinutes(10));
            }
            return (IList)DataCache.Instance().Get(cachekey);
        }

        #region 统计信息
        /// <summary>
        /// 获取格式化学员总数
        /// </summary>
        /// <returns></returns>
        public int GetCount()
        {
            string CacheKey = "STUDENT#GetCount";

            if (DataCache.Instance().Get(CacheKey) == null)
            {
                int count = 0;
                // Counts every Student row, including soft-deleted ones.
                string countQuery = "select count(s) from Student s";
                ArrayList Values = PersistenceService.Instance().Enumerable(countQuery);
                // The first row is parsed through its string form; a value that does not parse as
                // an int throws.
                if (!int.TryParse(Values[0].ToString(), out count))
                {
                    throw new Exception("获取总数失败");
                }
                // Cached for one minute, so the total can trail new registrations by up to a
                // minute.
                DataCache.Instance().Set(CacheKey, count, DateTime.Now.AddMinutes(1));
            }
            return (int)DataCache.Instance().Get(CacheKey);
        }

        /// <summary>
        /// 获取当天注册学员总数
        /// </summary>
        /// <returns></returns>
        public int GetTedayCount()
        {
            string CacheKey = "STUDENT#GetTedayCount";
            if (DataCache.Instance().Get(CacheKey) == null)
            {
                int count = 0;
                // The range covers today's date on the server clock, from 00:00:00 to 23:59:59.
                string countQuery = "select count(s) from Student s Where s.CreateDate>='" + DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00' and s.CreateDate<='" + DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59'";
                ArrayList Values = PersistenceService.Instance().Enumerable(countQuery);
                if (!int.TryParse(Values[0].ToString(), out count))
                {
                    throw new Exception("获取当日注册总数失败");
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
