/*
 * Handles user identity for a site with two kinds of members, teachers and students. The current
 * user comes from UserID and UserName cookies written and read here: a UserID that parses as an
 * integer means a student (MemberType.S), any other non-empty value a teacher (MemberType.T), and
 * the matching service returns the user entity. Email and user-name checks query Teacher and
 * Student records through PersistenceService and remember found values in shared DataCache lists,
 * and GetUserID keeps one cached name-to-ID table. It also builds login and registration redirect
 * URLs and an instant-messaging contact link.
 */
using System;
using System.Collections.Generic;

using MIROVIA.AF.Common;
using DomainModel.Entities;
using System.Collections;
using MIROVIA.AF.Cache;
using MIROVIA.AF.Persistence;
using MIROVIA.Enums;


namespace MIROVIA.Services
{
    /// <summary>
    /// 用户信息相关操作服务
    /// </summary>
    public sealed class UserService
    {
        #region 多线程单例
        /// <summary>
        /// UserService单例
        /// </summary>
        private static UserService _instance;

        /// <summary>  
        /// 获取UserService静态实例。  
        /// </summary>  
        /// <returns>The UserService instance.</returns>  
        public static UserService Instance() {
            // Created on the first call and shared afterward, along with its lock objects.
            if (_instance == null)
            {
                _instance = new UserService();
            }
            return _instance;
        }
        #endregion


        /// <summary>
        /// Each lock object covers reads and writes of one cookie name; ClearCookies takes neither
        /// of them.
        /// </summary>
        private object UserIDCookies_LOCK = new object();
        private object UserNameCookies_LOCK = new object();
        /// <summary>
        /// 构造函数
        /// </summary>
        private UserService()
        {

        }


        #region GetGoToLoginUrl
        /// <summary>
        /// 获取跳转到登录页
        /// </summary>
        /// <param name="UrlReferrer">登录完成后跳转页</param>
        /// <returns></returns>
        public string GetGoToLoginUrl(string UrlReferrer)
        {
            // Every ampersand in the whole URL becomes a dash, so a referrer carrying its own
            // query string adds no parameters to the login URL. Example: "/a.aspx?x=1&y=2" gives
            // "/login.aspx?UrlReferrer=/a.aspx?x=1-y=2".
            string url = "/login.aspx?UrlReferrer=" + UrlReferrer;
            url = url.Replace("&", "-");

            return url;
        }
        #endregion
        #region GetGoToRegisterUrl
        /// <summary>
        /// 获取跳转到注册页
        /// </summary>
        /// <param name="UrlReferrer">注册完成后跳转页</param>
        /// <returns></returns>
        public string GetGoToRegisterUrl(string UrlReferrer)
        {
            // Applies the same ampersand-to-dash rewrite as GetGoToLoginUrl, here for the
            // registration page.
            string url = "/StudentRegister.aspx?UrlReferrer=" + UrlReferrer;
            url = url.Replace("&", "-");
            return url;
        }
        #endregion
        #region 操作Cookies

        /// <summary>
        /// 设置UserID Cookies
        /// </summary>
        /// <param name="UserID"></param>
        public void SetUserIDCookies(string UserID)
        {
            lock (UserIDCookies_LOCK)
            {
                MIROVIA.Services.Cookie objCookie = new MIROVIA.Services.Cookie();
                // The ID is stored as given, passing 365 as the lifetime argument to setCookie.
                objCookie.setCookie("UserID", UserID, 365);
                objCookie = null;
            }
        }
        /// <summary>
        /// 设置UserName Cookies
        /// </summary>
        /// <param name="UserName"></param>
        public void SetUserNameCookies(string UserName)
        {
            lock (UserNameCookies_LOCK)
            {
                MIROVIA.Services.Cookie objCookie = new MIROVIA.Services.Cookie();
                // URL-encoded before storing so that non-ASCII and reserved characters fit in a
                // cookie value; GetUserNameCookies reverses it.
                objCookie.setCookie("UserName", System.Web.HttpUtility.UrlEncode(UserName), 365);
                objCookie = null;
            }
        }
        /// <summary>
        /// 获取UserID Cookies
        /// </summary>
        public string GetUserIDCookies()
        {
            lock (UserIDCookies_LOCK)
            {
                MIROVIA.Services.Cookie objCookie = new MIROVIA.Services.Cookie();
                string returnValue = objCookie.getCookie("UserID");
                objCookie = null;
                return returnValue;
            }
        }
        /// <summary>
        /// 获取UserName Cookies
        /// </summary>
        public string GetUserNameCookies()
        {
            lock (UserNameCookies_LOCK)
            {
                MIROVIA.Services.Cookie objCookie = new MIROVIA.Services.Cookie();
                // Decodes what SetUserNameCookies encoded.
                string returnValue = System.Web.HttpUtility.UrlDecode(objCookie.getCookie("UserName"));
                objCookie = null;
                return returnValue;
            }
        }
        /// <summary>
        /// 清除Cookies
        /// </summary>
        public void ClearCookies()
        {
            // Deletes both identity cookies by name, without taking either lock.
            Cookie objCookie = new Cookie();
            objCookie.delCookie("UserID");
            objCookie.delCookie("UserName");
            objCookie = null;
        }

        #endregion
        #region 获取当前user的登录类型
        /// <summary>
        /// 获取当前user的登录类型
        /// </summary>
        /// <returns></returns>
        public MemberType GetCurrentUserMemberType()
        {
            string UserId = GetUserIDCookies();
            // The type depends only on the form of the UserID cookie: missing or empty gives None,
            // an integer gives S, anything else gives T. Example: "1024" gives S, "t1024" gives T.
            if (string.IsNullOrEmpty(UserId))
            {
                return MemberType.None;
            }
            int userid;
            if (!int.TryParse(UserId, out userid))
            {
                return MemberType.T;
            }
            return MemberType.S;
        }

        public MemberType GetUserMemberTypeByUserID(string userID)
        {
            // Same rule as GetCurrentUserMemberType for a given ID, but with no None case: null or
            // empty input fails to parse and gives T.
            int userid;
            if (!int.TryParse(userID, out userid))
            {
                return MemberType.T;
            }
            return MemberType.S;
        }
        #endregion
        #region 获取当前用户信息实体

        /// <summary>
        /// 获取当前用户信息实体
        /// </summary>
        /// <returns></returns>
        public object GetCurrentUserEntiti()
        {
            MemberType memberType = GetCurrentUserMemberType();
            // Anything other than S, including None when no cookie is set, is handed to
            // TeacherService.
            if (memberType == MemberType.S)
            {
                return MIROVIA.Services.StudentService.Instance().GetCurrentUser();
            }
            else
            {
                return MIROVIA.Services.TeacherService.Instance().GetCurrentUser();
            }
        }

        #endregion


        #region 判断EMail是否已经存在
        /// <summary>
        /// 判断EMail是否已经存在
        /// </summary>
        /// <param name="email"></param>
        /// <returns></returns>
        public bool IsExistsEmail(string email)
        {
            // Teachers are checked first; the student check runs only when no teacher has the
            // address.
            bool returnValue = IsExistsTeacherEmail(email);
            if (returnValue)
            {
                return returnValue;
            }
            returnValue = IsExistsStudentEmail(email);
            return returnValue;
        }
        /// <summary>
        /// 判断教员的EMail是否已经存在
        /// </summary>
        /// <param name="email"></param>
        /// <returns></returns>
        public bool IsExistsTeacherEmail(string email)
        {
            // Null or empty input throws instead of returning false.
            if (string.IsNullOrEmpty(email))
            {
                throw new Exception("要检测的邮箱不能为空");
            }

            bool returnValue = false;

            const string EMAILCACHE = "IsExistsTeacherEmail";


            IList emaillist;
            // The list of found addresses is created empty on first use and stored without an
            // expiry argument; each later addition stores it again with a one-day expiry.
            if (DataCache.Instance().Get(EMAILCACHE) == null)
            {
                emaillist = new List<string>();
                DataCache.Instance().Set(EMAILCACHE, emaillist);
            }
            emaillist = (IList)DataCache.Instance().Get(EMAILCACHE);
            // A cached hit answers true without a query; a miss always goes to the database, so
            // only found addresses are remembered, never absent ones.
            if (emaillist != null && emaillist.Count > 0)
            {
                if (emaillist.Contains(email))
                {
                    returnValue = true;
                }
            }

            if (!returnValue)
            {
                string hql = string.Empty;

                // Single quotes are doubled so the address stays inside the HQL literal.
                hql = "from Teacher t Where t.Email='" + email.Replace("'", "''") + "' ";

                IList teachers = PersistenceService.Instance().Find(hql);

                if (teachers == null)
                {
                    returnValue = false;
                }
                else
                {
                    if (teachers.Count < 1)
                    {
                        returnValue = false;
                    }
                    else
                    {
                        returnValue = true;
                        // The remembered value is the Email read from the record, not the input,
                        // and List.Contains compares strings exactly.
                        if (!emaillist.Contains(((Teacher)teachers[0]).Email))
                        {
                            emaillist.Add(((Teacher)teachers[0]).Email);
                            DataCache.Instance().Set(EMAILCACHE, emaillist, DateTime.Now.AddDays(1));
                        }
                    }
                }
            }
            return returnValue;

        }


        /// <summary>
        /// 判断学生的EMail是否已经存在
        /// </summary>
        /// <param name="email"></param>
        /// <returns></returns>
        public bool IsExistsStudentEmail(string email)
        {
            // Follows the same steps as IsExistsTeacherEmail against Student records, with its own
            // cache list.
            if (string.IsNullOrEmpty(email))
            {
                throw new Exception("要检测的邮箱不能为空");
            }

            bool returnValue = false;

            const string EMAILCACHE = "IsExistsStudentEmail";


            IList emaillist;
            if (DataCache.Instance().Get(EMAILCACHE) == null)
            {
                emaillist = new List<string>();
                DataCache.Instance().Set(EMAILCACHE, emaillist);
            }

            emaillist = (IList)DataCache.Instance().Get(EMAILCACHE);

            if (emaillist != null && emaillist.Count > 0)
            {
                if (emaillist.Contains(email))
                {
                    returnValue = true;
                }
            }

            if (!returnValue)
            {
                string hql = string.Empty;

                hql = "from Student s Where s.Email='" + email.Replace("'", "''") + "' ";

                IList students = PersistenceService.Instance().Find(hql);

                if (students == null)
                {
                    returnValue = false;
                }
                else
                {
                    if (students.Count < 1)
                    {
                        returnValue = false;
                    }
                    else
                    {
                        returnValue = true;
                        if (!emaillist.Contains(((Student)students[0]).Email))
                        {
                            emaillist.Add(((Student)students[0]).Email);
                            DataCache.Instance().Set(EMAILCACHE, emaillist, DateTime.Now.AddDays(1));
                        }
                    }
                }
            }
            return returnValue;

        }
        #endregion
        #region 判断UserName是否已经存在

        /// <summary>
        /// 判断UserName是否已经存在
        /// </summary>
        /// <param name="userName"></param>
        /// <returns></returns>
        public bool IsExistsUserName(string userName)
        {
            // Teacher names are checked first; students only when no teacher matches.
            bool returnValue = IsExistsTeacherUserName(userName);

            if (returnValue)
            {
                return returnValue;
            }
            returnValue = IsExistsStudentUserName(userName);
            return returnValue;
        }
        /// <summary>
        /// 判断教员UserName是否已经存在
        /// </summary>
        /// <param name="userName"></param>
        /// <returns></returns>
        public bool IsExistsTeacherUserName(string userName)
        {
            // Same cache-then-query pattern as IsExistsTeacherEmail, applied to user names; null
            // or empty input throws.
            if (string.IsNullOrEmpty(userName))
            {
                throw new Exception("要检测的用户名不能为空");
            }

            bool returnValue = false;

            const string USERNAMECACHE = "IsExistsTeacherUserName";


            IList usernamelist;
            if (DataCache.Instance().Get(USERNAMECACHE) == null)
            {
                usernamelist = new List<string>();
                DataCache.Instance().Set(USERNAMECACHE, usernamelist);
            }
            usernamelist = (IList)DataCache.Instance().Get(USERNAMECACHE);
            if (usernamelist != null && usernamelist.Count > 0)
            {
                if (usernamelist.Contains(userName))
                {
                    returnValue = true;
                }
            }

            if (!returnValue)
            {
                string hql = string.Empty;

                hql = "from Teacher t Where t.UserName='" + userName.Replace("'", "''") + "' ";

                IList teachers = PersistenceService.Instance().Find(hql);

                if (teachers == null)
                {
                    returnValue = false;
                }
                else
                {
                    if (teachers.Count < 1)
                    {
                        returnValue = false;
                    }
                    else
                    {
                        returnValue = true;
                        if (!usernamelist.Contains(((Teacher)teachers[0]).UserName))
                        {
                            usernamelist.Add(((Teacher)teachers[0]).UserName);
                            DataCache.Instance().Set(USERNAMECACHE, usernamelist, DateTime.Now.AddDays(1));
                        }
                    }
                }
            }
            return returnValue;
        }




        /// <summary>
        /// 判断学生UserName是否已经存在
        /// </summary>
        /// <param name="userName"></param>
        /// <returns></returns>
        public bool IsExistsStudentUserName(string userName)
        {

            // Mirrors IsExistsTeacherUserName for Student records under a separate cache key.
            if (string.IsNullOrEmpty(userName))
            {
                throw new Exception("要检测的用户名不能为空");
            }

            bool returnValue = false;


            const string USERNAMECACHE = "IsExistsStudentUserName";


            IList usernamelist;
            if (DataCache.Instance().Get(USERNAMECACHE) == null)
            {
                usernamelist = new List<string>();
                DataCache.Instance().Set(USERNAMECACHE, usernamelist);
            }

            usernamelist = (IList)DataCache.Instance().Get(USERNAMECACHE);

            if (usernamelist != null && usernamelist.Count > 0)
            {
                if (usernamelist.Contains(userName))
                {
                    returnValue = true;
                }
            }

            if (!returnValue)
            {
                string hql = string.Empty;

                hql = "from Student s Where s.UserName='" + userName.Replace("'", "''") + "' ";

                IList students = PersistenceService.Instance().Find(hql);

                if (students == null)
                {
                    returnValue = false;
                }
                else
                {
                    if (students.Count < 1)
                    {
                        returnValue = false;
                    }
                    else
                    {
                        returnValue = true;
                        if (!usernamelist.Contains(((Student)students[0]).UserName))
                        {
                            usernamelist.Add(((Student)students[0]).UserName);
                            DataCache.Instance().Set(USERNAMECACHE, usernamelist, DateTime.Now.AddDays(1));
                        }
                    }
                }
            }

            return returnValue;

        }

        #endregion
        #region 根据UserName获取UserID
        /// <summary>
        /// 根据UserName获取UserID
        /// </summary>
        /// <param name="userName"></param>
        /// <returns></returns>
        public string GetUserID(string userName)
        {
            string returnValue = string.Empty;

            // One Hashtable for all users maps user name to ID string; it is created empty with a
            // one-day expiry and stored again, renewing the expiry, whenever an entry is added.
            string cacheKey = "UserServiceGetUserID";


            if (DataCache.Instance().Get(cacheKey) == null)
            {
                Hashtable usernamelist = new Hashtable();
                DataCache.Instance().Set(cacheKey, usernamelist, System.DateTime.Now.AddDays(1));
            }

            Hashtable UserNameUserID = (Hashtable)DataCache.Instance().Get(cacheKey);
            // ContainsKey throws for a null userName; an empty name misses here and then throws in
            // the existence check below.
            if (UserNameUserID.ContainsKey(userName))
            {
                returnValue = UserNameUserID[userName].ToString();
            }
            else
            {
                string hql = string.Empty;


                // The existence checks may query the database first, then the record is fetched
                // again to read its ID; a name found among teachers is never looked up among
                // students.
                if (IsExistsTeacherUserName(userName))
                {
                    hql = "from Teacher t Where t.UserName='" + userName.Replace("'", "''") + "' ";

                    IList teachers = PersistenceService.Instance().Find(hql);
                    if (teachers != null && teachers.Count > 0)
                    {
                        if (!UserNameUserID.ContainsKey(((Teacher)teachers[0]).UserName))
                        {
                            // Keyed by the UserName read from the record, so later calls hit only
                            // when their input equals it exactly.
                            UserNameUserID.Add(((Teacher)teachers[0]).UserName, ((Teacher)teachers[0]).ID.ToString()); ;
                            DataCache.Instance().Set(cacheKey, UserNameUserID, System.DateTime.Now.AddDays(1));
                        }
                        returnValue = ((Teacher)teachers[0]).ID.ToString();
                    }
                }
                else if (IsExistsStudentUserName(userName))
                {
                    hql = "from Student s Where s.UserName='" + userName.Replace("'", "''") + "' ";

                    IList students = PersistenceService.Instance().Find(hql);
                    if (students != null && students.Count > 0)
                    {
                        if (!UserNameUserID.ContainsKey(((Student)students[0]).UserName))
                        {
                            UserNameUserID.Add(((Student)students[0]).UserName, ((Student)students[0]).ID.ToString()); ;
                            DataCache.Instance().Set(cacheKey, UserNameUserID, System.DateTime.Now.AddDays(1));
                        }
                        returnValue = ((Student)students[0]).ID.ToString();
                    }

                }

            }

            // Stays empty when the name belongs to no teacher or student.
            return returnValue;

        }
        #endregion

        #region BindSiteCustomService
        /// <summary>
        /// 用来给网站做设置的人
        /// </summary>
        /// <returns></returns>
        public Teacher GetZiShenAdmin()
        {
            // Uses the ASP.NET runtime cache rather than DataCache, keeping the teacher account
            // with a fixed user name for one day of absolute expiry with no sliding expiry; while
            // that account is missing, every call throws.
            if (System.Web.HttpRuntime.Cache["Attestation_Set_aspx#sender"] == null)
            {
                Teacher teacher = TeacherService.Instance().GetUserInfoByUserName("资深家教网");
                if (teacher == null)
                {
                    throw new Exception("不存在 资深家教网，这个管理员，请添加！");
                }
                System.Web.HttpRuntime.Cache.Insert("Attestation_Set_aspx#sender", teacher, null, System.DateTime.Now.AddDays(1), TimeSpan.Zero);
            }
            return ((Teacher)System.Web.HttpRuntime.Cache["Attestation_Set_aspx#sender"]);
        }


        /// <summary>
        /// GetOnlineQQCode
        /// </summary>
        /// <returns></returns>
        public string GetOnlineQQCode(string qq)
        {
            // The trimmed number is URL-encoded inside the link and image addresses and
            // HTML-encoded as the visible text; a null qq throws at Trim.
            return string.Format("<a target=blank href=tencent://message/?uin={0}&Site=资深家教网·免费找家教，免费做教员&Menu=yes><img border=\"0\" SRC=http://wpa.qq.com/pa?p=1:{0}:5 alt=\"\">{1}</a>", System.Web.HttpUtility.UrlEncode(qq.Trim()), System.Web.HttpUtility.HtmlEncode(qq.Trim()));
        }
        #endregion
    }
}
