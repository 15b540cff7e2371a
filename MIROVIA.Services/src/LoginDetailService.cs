/*
 * Records login attempts and reports on a user's successful logins. Add stamps a LoginDetail with
 * the current time and hands it to Save, which persists it through the shared persistence service.
 * The read methods query the LoginDetail table with SQL text and keep only rows where IsOk=1. Each
 * user name passes through SqlEscape before it goes into the query. GetLoginCount and
 * GetLastLoginTime cache their string results in DataCache, so repeat calls within the expiry skip
 * the query. The current-user methods query every time.
 */
using System;
using DomainModel.Entities;
using MIROVIA.AF.Persistence;
using MIROVIA.AF.Cache;
using System.Data;
using MIROVIA.Enums;
namespace MIROVIA.Services
{
     /// <summary>
    /// 用户登录服务
    /// </summary>
    public sealed class LoginDetailService
    {
        #region 单体模式
        /// <summary>
        /// Created lazily on the first Instance call and then reused; the constructor is private,
        /// so Instance is the only way to get the service.
        /// </summary>
        private static LoginDetailService _instance = null;
        public static LoginDetailService Instance()
        {
            if (_instance == null)
            {
                _instance = new LoginDetailService();
            }
            return _instance;
        }
        #endregion
        /// <summary>
        /// 构造函数
        /// </summary>
        private LoginDetailService()
        { }

        /// <summary>
        /// 添加登陆记录
        /// </summary>
        public void Add(string UserName, MemberType mt, bool IsOk)
        {
            // Failed attempts are recorded too, with IsOk false. Only the user name is required,
            // and a null or empty name throws before anything is built.
            if (String.IsNullOrEmpty(UserName))
            {
                throw new Exception("登录记录用户名不能为空");
            }
            LoginDetail ld = new LoginDetail();
            ld.UserName = UserName;
            ld.CreateDate = DateTime.Now;
            ld.Type = mt;
            ld.IsOk = IsOk;
            Save(ld);
            
        }



        /// <summary>
        /// 保存登录记录
        /// </summary>
        public void Save(LoginDetail entiti)
        {
            if (entiti == null)
            {
                throw new Exception("登录记录不能保存空对象");
            }
            PersistenceService.Instance().Save(entiti);
        }

        


        /// <summary>
        /// 获取上次登录记录
        /// </summary>
        public LoginDetail GetCurrentUserLoginDetail()
        {
            // The current user comes back as a plain object, so its runtime type decides where the
            // name is read from. A user that is neither Teacher nor Student leaves UserName empty,
            // and the query then matches rows whose UserName is ''.
            object UserEntiti = UserService.Instance().GetCurrentUserEntiti();
            if (UserEntiti != null)
            {
                String UserName = String.Empty;
                Teacher teacher;
                Student student;
                if (UserEntiti is Teacher)
                {
                    teacher = (Teacher)UserEntiti;
                    UserName = teacher.UserName;
                }
                else if (UserEntiti is Student)
                {
                    student = (Student)UserEntiti;
                    UserName = student.UserName;
                }

                // Sorting by CreateDate descending and cutting to one row yields only the newest
                // successful login.
                string sql = "select * From LoginDetail where IsOk=1 and UserName='" + SqlEscape(UserName) + "' Order By CreateDate desc limit 1";
                DataTable dt = PersistenceService.Instance().Execute(sql);
                if (dt.Rows.Count < 1)
                {
                    return null;
                }
                // Each column is rebuilt from its string form. When a cell is null, CreateDate
                // falls back to 1970-1-1, IsOk to false and Type to the MemberType name T. A value
                // that does not parse throws from DateTime.Parse, bool.Parse or Enum.Parse.
                return new LoginDetail(){
                   CreateDate=DateTime.Parse(dt.Rows[0]["CreateDate"]==null?"1970-1-1":dt.Rows[0]["CreateDate"].ToString()),
                    UserName=dt.Rows[0]["UserName"]==null?"":dt.Rows[0]["UserName"].ToString(),
                     IsOk = bool.Parse(dt.Rows[0]["IsOk"] == null ? "false" : dt.Rows[0]["IsOk"].ToString()),
                      Type = (MemberType)Enum.Parse(typeof(MemberType), dt.Rows[0]["Type"] == null ? "T" : dt.Rows[0]["Type"].ToString())
                };
            }
            return null;
        }


        /// <summary>
        /// 获取教师登陆次数
        /// </summary>
        /// <param name="userName">教员用户名</param>
        public string GetLoginCount(string userName)
        {
            // The count is returned as a string. An empty name returns "0" without touching the
            // cache.
            if (String.IsNullOrEmpty(userName))
            {
                return "0";
            }
            // For user name abc the key is Teacher.GetCacheKey() + "abcLoginCount". The same
            // prefix is used whatever kind of member the name belongs to.
            string key =Teacher.GetCacheKey() + userName + "LoginCount";
            if (DataCache.Instance().Get(key) == null)
            {
                string loginCount = "0";
                string sql = "select Count(1) as Count From LoginDetail where IsOk=1 and UserName='" + SqlEscape(userName) + "'";
                DataTable dt = PersistenceService.Instance().Execute(sql);
                if (dt.Rows.Count < 1)
                {
                    loginCount = "0";
                }
                else
                {
                    loginCount = dt.Rows[0]["Count"] == null ? "0" : dt.Rows[0]["Count"].ToString();
                }
                // The count is cached even when it is "0", with 60 as the expiry argument. The
                // method then returns the value read back from the cache, not the local variable.
                DataCache.Instance().Set(key, loginCount, 60);
            }
            return DataCache.Instance().Get(key) as string;
        }

        /// <summary>
        /// 获取最后登录时间
        /// </summary>
        public string GetLastLoginTime(string UserName)
        {
            if (String.IsNullOrEmpty(UserName))
            {
                return "";
            }
            string key = Teacher.GetCacheKey() + UserName + "GetLastLoginTime";
            if (DataCache.Instance().Get(key) == null)
            {
                // Every branch below overwrites this "0", so a user with no successful login
                // caches and returns an empty string.
                string result = "0";
                string sql = "select CreateDate From LoginDetail where IsOk=1 and UserName='" + SqlEscape(UserName) + "' order by CreateDate Desc limit 1";
                DataTable dt = PersistenceService.Instance().Execute(sql);
                if (dt.Rows.Count < 1)
                {
                    result = "";
                }
                else
                {
                    result = dt.Rows[0]["CreateDate"] == null ? "" : dt.Rows[0]["CreateDate"].ToString();
                }
                // The cached value is the CreateDate cell's ToString text, so its format follows
                // the server culture. The expiry argument here is 120.
                DataCache.Instance().Set(key, result, 120);
            }
            return DataCache.Instance().Get(key) as string;
        }
        /// <summary>
        /// 获取当前登录用户的登录次数
        /// </summary>
        public string GetCurrentLoginCount()
        {
            object UserEntiti = UserService.Instance().GetCurrentUserEntiti();
            if (UserEntiti != null)
            {
                String UserName = String.Empty;
                Teacher teacher;
                Student student;
                if (UserEntiti is Teacher)
                {
                    teacher = (Teacher)UserEntiti;
                    UserName = teacher.UserName;
                }
                else if (UserEntiti is Student)
                {
                    student = (Student)UserEntiti;
                    UserName = student.UserName;
                }

                string sql = "select Count(1) as Count From LoginDetail where IsOk=1 and UserName='" + SqlEscape(UserName) + "'";
                DataTable dt = PersistenceService.Instance().Execute(sql);
                if (dt.Rows.Count < 1)
                {
                    // No rows gives null here, while having no current user gives "0".
                    return null;
                }
                if (dt.Rows[0]["Count"] != null)
                {
                    return dt.Rows[0]["Count"].ToString();
                    
                }
                else
                {
                    return "0";
                }
                
            }
            else
            {
                return "0";
            }
        }

        /// <summary>
        /// 转义查询语句中的单引号
        /// </summary>
        private static string SqlEscape(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal; for
            // example, O'Neil becomes O''Neil. Null passes through as null.
            return value == null ? null : value.Replace("'", "''");
        }
       
    }
}
