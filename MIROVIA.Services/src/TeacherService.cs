/*
 * Handles teacher accounts and teacher listings. Login compares the stored password with the MD5
 * of the typed one, logs every attempt through LoginDetailService and, on success, sets the user
 * cookies through UserService and updates the login count. Registration rejects a user name that
 * is already used, and Delete only sets IsDel. The paged Find overloads always filter on IsDel=0
 * and append caller filter text. Front-page lists and counts are cached in DataCache for one to
 * ten minutes under fixed keys. A user-ID cookie that parses as an integer is taken to belong to a
 * student, not a teacher.
 */
namespace MIROVIA.Services
{
    using DomainModel.Entities;
    using MIROVIA.AF.Cache;
    using MIROVIA.AF.Persistence;
    using MIROVIA.Enums;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;

    public sealed class TeacherService
    {
        private static TeacherService _instance;
        public static TeacherService Instance()
        {
            if (_instance == null)
            {
                _instance = new TeacherService();
            }
            return _instance;
        }

        private TeacherService()
        {
        }

        /// <summary>
        /// Returns the teacher's ID on success. Otherwise it returns a code: "-1" for an empty
        /// name, "-2" for an empty password, "-3" when no row matches or the password is wrong, and
        /// "-4" when the query returns null. Every attempt that passes the two empty checks is
        /// logged, marked true only on success.
        /// </summary>
        public string CheckTeacherLogin(string userName, string LoginPassword)
        {
            if (string.IsNullOrEmpty(userName))
            {
                return "-1";
            }
            if (string.IsNullOrEmpty(LoginPassword))
            {
                return "-2";
            }
            try
            {
                string hql = "from Teacher u where u.UserName='" + userName.Replace("'", "''") + "'";
                IList list = PersistenceService.Instance().Find(hql);
                if (list != null)
                {
                    if (list.Count > 0)
                    {
                        Teacher u = (Teacher)list[0];
                        // LoginPassword must hold the MD5 hash. Add stores PWd exactly as given,
                        // so registration callers have to hash the password first or the login
                        // check will fail.
                        if (u.LoginPassword.Equals(Utility.Utility.MD5(LoginPassword)))
                        {
                            LoginDetailService.Instance().Add(userName, MIROVIA.Enums.MemberType.T, true);
                            UserService.Instance().SetUserNameCookies(userName);
                            UserService.Instance().SetUserIDCookies(u.ID);
                            // The login is logged and cookies are set before LastModified and
                            // LoginCount are saved.
                            u.LastModified = DateTime.Now;
                            u.LoginCount += 1L;
                            PersistenceService.Instance().SaveOrUpdate(u);
                            // Teacher IDs are strings; CheckAndGetTeacherUser relies on them not
                            // parsing as integers.
                            return u.ID;
                        }
                        LoginDetailService.Instance().Add(userName, MIROVIA.Enums.MemberType.T, false);
                        return "-3";
                    }
                    LoginDetailService.Instance().Add(userName, MIROVIA.Enums.MemberType.T, false);
                    return "-3";
                }
                LoginDetailService.Instance().Add(userName, MIROVIA.Enums.MemberType.T, false);
                return "-4";
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        public string GetTeacherDetailUrl(string ID)
        {
            // For example, ID "15" gives "/Teacher_15.htm".
            return ("/Teacher_" + ID + ".htm");
        }

        public Teacher GetModelByID(object ID)
        {
            return (Teacher)PersistenceService.Instance().Get(typeof(Teacher), ID);
        }

        public Teacher GetCurrentUser()
        {
            // A missing cookie or a missing teacher writes an alert-and-redirect script and
            // returns null, so callers must check for null.
            string CurrentUserID = UserService.Instance().GetUserIDCookies();
            if (string.IsNullOrEmpty(CurrentUserID))
            {
                Utility.Jscript.AlertAndRedirect("未登录或长时间未操作，请重新登录！", "/login.aspx");
                return null;
            }
            Teacher myTeacher = this.GetModelByID(CurrentUserID);
            if (myTeacher == null)
            {
                Utility.Jscript.AlertAndRedirect("用户不存在！", "/Default.aspx");
                return null;
            }
            return myTeacher;
        }

        public string GetTeacherSerialNo()
        {
            Teacher teacher = (TeacherService.Instance()).GetModelByID(UserService.Instance().GetUserIDCookies());
            if (teacher == null)
            {
                throw new Exception("不存在此用户信息");
            }
            return teacher.SarialNumber;
        }

        /// <summary>
        /// Sets Gender to true and BankProvince to the province ID as text. result receives Add's
        /// outcome: the new ID, or "-1" when the name is taken. The entity is returned in both
        /// cases, and it is unsaved in the "-1" case.
        /// </summary>
        public Teacher Add(string UserName, string PWd, TeacherStanding the_userstanding, int provinceID, int the_City, out string result)
        {
            Teacher userinfo = new Teacher();
            userinfo.UserName = UserName;
            userinfo.ProvinceID = provinceID;
            userinfo.CityID = the_City;
            userinfo.LoginPassword = PWd;
            userinfo.TeacherStanding = the_userstanding;
            userinfo.RegisterIP = Utility.Utility.GetClientIP();
            userinfo.Gender = true;
            userinfo.BankProvince = provinceID.ToString();
            result = this.Add(userinfo);
            return userinfo;
        }

        public string Add(Teacher userinfo)
        {
            try
            {
                // A null UserName is searched as an empty string, and quotes are doubled so they
                // stay inside the HQL literal. There is no IsDel filter, so the name of a
                // soft-deleted teacher stays taken.
                IList list = PersistenceService.Instance().Find("from Teacher where UserName='" + (userinfo.UserName ?? "").Replace("'", "''") + "'");
                if (list.Count < 1)
                {
                    PersistenceService.Instance().Save(userinfo);
                    return userinfo.ID.ToString();
                }
                return "-1";
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        public bool Update(Teacher userinfo)
        {
            PersistenceService.Instance().Update(userinfo);
            return true;
        }

        public Teacher GetUserInfoBySarialNumber(string SarialNumber)
        {
            if (string.IsNullOrEmpty(SarialNumber))
            {
                throw new Exception("教员的序列号不能为空");
            }
            // Serial numbers and user names share the Teacher.GetCacheKey() prefix. A user name
            // equal to some serial number therefore maps to the same cache entry. These entries
            // are stored without an explicit expiry.
            string key = Teacher.GetCacheKey() + SarialNumber;
            if (DataCache.Instance().Get(key) == null)
            {
                string hql = " From Teacher Where IsDel=0 and SarialNumber='" + SarialNumber.Replace("'", "''") + "'";
                IList list = PersistenceService.Instance().Find(hql);
                // Misses are not cached, so an unknown serial number is queried again on every
                // call.
                if (list == null)
                {
                    return null;
                }
                if (list.Count < 1)
                {
                    return null;
                }
                DataCache.Instance().Set(key, (Teacher)list[0]);
            }
            return (Teacher)DataCache.Instance().Get(key);
        }

        public Teacher GetUserInfoByUserName(string userName)
        {
            if (string.IsNullOrEmpty(userName))
            {
                throw new Exception("教员的序列号不能为空");
            }
            string key = Teacher.GetCacheKey() + userName;
            if (DataCache.Instance().Get(key) == null)
            {
                string hql = " From Teacher Where IsDel=0 and UserName='" + userName.Replace("'", "''") + "'";
                IList list = PersistenceService.Instance().Find(hql);
                if (list == null)
                {
                    return null;
                }
                if (list.Count < 1)
                {
                    return null;
                }
                DataCache.Instance().Set(key, (Teacher)list[0]);
            }
            return (Teacher)DataCache.Instance().Get(key);
        }

        public bool Delete(int ID)
        {
            // Soft delete: the row stays with IsDel true. Cached entries by serial number or user
            // name are not removed here, so those lookups can keep returning it until the cache
            // drops them.
            Teacher userinfo = (Teacher)PersistenceService.Instance().Get(typeof(Teacher), ID);
            if (userinfo != null)
            {
                userinfo.IsDel = true;
                PersistenceService.Instance().SaveOrUpdate(userinfo);
                return true;
            }
            return false;
        }

        public IList Find(int currentPage, int pageSize, ref int PageCount)
        {
            return this.Find(currentPage, pageSize, ref PageCount, "", "");
        }

        /// <summary>
        /// sqlComnaind is appended after "IsDel=0", so it must start with " and". This overload has
        /// no alias, while the overload with values names Teacher as U, so filters must match the
        /// overload used.
        /// </summary>
        public IList Find(int currentPage, int pageSize, ref int PageCount, string sqlComnaind, string OrderByStr)
        {
            string strhql = "from Teacher where IsDel=0 " + sqlComnaind + " ";
            return PersistenceService.Instance().Find(currentPage, pageSize, ref PageCount, strhql, null, OrderByStr);
        }

        public IList Find(int currentPage, int pageSize, ref int PageCount, string sqlComnaind, string OrderByStr, string[] values)
        {
            string strhql = "from Teacher U where U.IsDel=0 " + sqlComnaind + " ";
            return PersistenceService.Instance().Find(currentPage, pageSize, ref PageCount, strhql, values, OrderByStr);
        }

        public string GetRealName(Teacher model)
        {
            // The title follows the first character of RealName: "Wang Fang" with 专业教师 gives
            // "W老师", and an empty name gives the title alone. A null model throws.
            return (this.GetRealNameXing(model.RealName) + this.GetChengHu(model.TeacherStanding));
        }

        private string GetRealNameXing(string RealName)
        {
            if (string.IsNullOrEmpty(RealName))
            {
                return "";
            }
            return RealName.Substring(0, 1);
        }

        private string GetChengHu(TeacherStanding userStanding)
        {
            // Only 专业教师 maps to "老师". Every other standing, including values not listed here, maps
            // to "教员".
            switch (userStanding)
            {
                case TeacherStanding.不限:
                    {
                        return "教员";
                    }
                case TeacherStanding.名校大学生:
                    {
                        return "教员";
                    }
                case TeacherStanding.海归外籍人士:
                    {
                        return "教员";
                    }
                case TeacherStanding.专业教师:
                    {
                        return "老师";
                    }
            }
            return "教员";
        }

        public Teacher CheckAndGetTeacherUser()
        {
            string UserID = UserService.Instance().GetUserIDCookies();
            if (string.IsNullOrEmpty(UserID))
            {
                throw new Exception("您未登录或长时间不在线，请重新登录！");
            }
            int intUserID = 0;
            // A numeric cookie ID such as "42" is taken to be a student's and refused. Any other
            // non-empty ID is loaded as a teacher.
            if (int.TryParse(UserID, out intUserID))
            {
                throw new Exception("您是学员不能进入教员后台，请重新登录！");
            }
            Teacher MyUserModel = (Teacher)PersistenceService.Instance().Get(typeof(Teacher), UserID);
            if (MyUserModel == null)
            {
                throw new Exception("不存在此用户！");
            }
            return MyUserModel;
        }

        public bool CheckTeacherUser()
        {
            // Runs the same cookie tests as CheckAndGetTeacherUser without loading the teacher, so
            // true only means that a non-numeric ID cookie exists.
            string UserID = UserService.Instance().GetUserIDCookies();
            if (string.IsNullOrEmpty(UserID))
            {
                return false;
            }
            int intUserID = 0;
            if (int.TryParse(UserID, out intUserID))
            {
                return false;
            }
            return true;
        }

        public void BindAttestationStateDDl(System.Web.UI.WebControls.DropDownList DropDownList1)
        {
            DropDownList1.Items.Clear();
            string[] stateArray = Enum.GetNames(typeof(AttestationState));
            foreach (string state in stateArray)
            {
                // The item text comes from AttestationStateHelper by enum name, and the value is
                // the enum's integer as text. A prompt item with an empty value is then inserted
                // first.
                DropDownList1.Items.Add(new System.Web.UI.WebControls.ListItem(AttestationStateHelper.GetStateName(state), ((int)Enum.Parse(typeof(AttestationState), state)).ToString()));
            }
            DropDownList1.Items.Insert(0, new System.Web.UI.WebControls.ListItem("请选择认证状态", ""));
        }

        public IList GetScrollImgList()
        {
            string key = "GetScrollImgList";
            if (DataCache.Instance().Get(key) == null)
            {
                int count = 0;
                // All four placeholders are bound to "", which leaves out teachers with an empty
                // photo, name, profession or standing. The result is the first page of 15, newest
                // LastModified first.
                string sqlComnaind = " and Photo!=? and U.RealName !=? and U.Profession !=? and U.Standing !=?";
                string[] values = new string[] { "", "", "", "" };
                string OrderByStr = "  Order by LastModified desc";
                IList list = this.Find(1, 15, ref count, sqlComnaind, OrderByStr, values);
                DataCache.Instance().Set(key, list, DateTime.Now.AddMinutes(10.0));
            }
            return (IList)DataCache.Instance().Get(key);
        }

        public IList GetTeacherList(ref int PageCount)
        {
            return this.GetTeacherList(ref PageCount, 5);
        }

        public IList GetTeacherList(ref int PageCount, int size)
        {
            // The keys include size, so each size is cached separately. The list and the page
            // count are refreshed together when either has expired. PageCount is always read from
            // the cache so the caller gets a value on a cache hit too.
            string key = "GetTeacherList" + size.ToString();
            string Countkey = "GetTeacherListCount" + size.ToString();
            if ((DataCache.Instance().Get(key) == null) || (DataCache.Instance().Get(Countkey) == null))
            {
                string sqlComnaind = " and U.TeacherStanding=" + (int)TeacherStanding.专业教师 + " and U.RealName !=? and U.Profession !=? and U.Standing !=? and U.ProfessionalTitle !=?";
                string[] values = new string[] { "", "", "", "" };
                string OrderByStr = " Order by U.RegisterDate desc";
                IList list = this.Find(1, size, ref PageCount, sqlComnaind, OrderByStr, values);
                DataCache.Instance().Set(key, list, DateTime.Now.AddMinutes(10.0));
                DataCache.Instance().Set(Countkey, PageCount, DateTime.Now.AddMinutes(10.0));
            }
            PageCount = (int)DataCache.Instance().Get(Countkey);
            return (IList)DataCache.Instance().Get(key);
        }

        public IList GetScrollTeacherList(int size)
        {
            // The key does not include size, so the first caller's size decides the cached list
            // for the next 10 minutes.
            string key = "GetScrollTeacherList";
            if (DataCache.Instance().Get(key) == null)
            {
                IList list = PersistenceService.Instance().Find(size,"From Teacher t Order by t.RegisterDate desc ");
                DataCache.Instance().Set(key, list, DateTime.Now.AddMinutes(10.0));
            }
            return (IList)DataCache.Instance().Get(key);
        }

        public IList GetHomeTeacherList(ref int PageCount)
        {
            string key = "GetHomeTeacherList";
            string Countkey = "GetHomeTeacherListCount";
            if ((DataCache.Instance().Get(key) == null) || (DataCache.Instance().Get(Countkey) == null))
            {
                // The opposite set to GetTeacherList: every standing except 专业教师, with a fixed 5
                // per page and its own keys.
                string sqlComnaind = " and U.TeacherStanding !=" + (int)TeacherStanding.专业教师 + " and U.RealName !=? and U.Profession !=? and U.Standing !=? ";
                string[] values = new string[] { "", "", "" };
                string OrderByStr = " Order by U.RegisterDate desc";

                IList list = this.Find(1, 5, ref PageCount, sqlComnaind, OrderByStr, values);
                DataCache.Instance().Set(key, list, DateTime.Now.AddMinutes(10.0));
                DataCache.Instance().Set(Countkey, PageCount, DateTime.Now.AddMinutes(10.0));
            }
            PageCount = (int)DataCache.Instance().Get(Countkey);
            return (IList)DataCache.Instance().Get(key);
        }

        public IList GetTeacherMusicList(int size, string musicSeachString)
        {
            // The key holds only the size, not the search string, so different searches with the
            // same size share one cached result.
            string key = "GetTeacherMusicList" + size.ToString();
            if (DataCache.Instance().Get(key) == null)
            {
                string sqlComnaind = string.Empty;
                // For example, "piano,violin" yields " and ( U.CanTeachScience like ?  or
                // U.CanTeachScience like ? )" with values "%piano%" and "%violin%".
                string[] vaules = musicSeachString.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < vaules.Length; i++)
                {
                    if (i > 0)
                    {
                        sqlComnaind += " or";
                    }
                    sqlComnaind += " U.CanTeachScience like ? ";
                    vaules[i] = '%' + vaules[i] + '%';
                }
                sqlComnaind = " and (" + sqlComnaind + ")";
                string OrderByStr = " Order by U.LastModified desc";
                int count = 0;
                IList list = this.Find(1, size, ref count, sqlComnaind, OrderByStr, vaules);
                if (list == null)
                {
                    return null;
                }
                DataCache.Instance().Set(key, list, DateTime.Now.AddMinutes(10.0));
            }
            return (IList)DataCache.Instance().Get(key);
        }


        public int GetCount()
        {
            string key = "Teacher#GetCount";
            if (DataCache.Instance().Get(key) == null)
            {
                int count=0;
                string hql = "select count(t) from Teacher t";
                // The count query returns one row. Its first element is parsed and cached for one
                // minute; a value that does not parse throws instead.
                ArrayList list = PersistenceService.Instance().Enumerable(hql);
                if (int.TryParse(list[0].ToString(), out count))
                {
                    DataCache.Instance().Set(key, count, DateTime.Now.AddMinutes(1.0));
                }
                else
                {
                    throw new Exception("获取总数失败");
                }
            }
            return (int)DataCache.Instance().Get(key);
        }

        public int GetTedayCount()
        {
            string key = "Teacher#GetTedayCount";
            if (DataCache.Instance().Get(key) == null)
            {
                int count = 0;
                // "Today" is the server's local date, from 00:00:00 to 23:59:59, and the result is
                // cached for one minute.
                string hql = "select count(t) from Teacher t Where t.RegisterDate>='"+DateTime.Now.ToString("yyyy-MM-dd")+" 00:00:00' and t.RegisterDate<='"+DateTime.Now.ToString("yyyy-MM-dd")+" 23:59:59'";
                ArrayList list = PersistenceService.Instance().Enumerable(hql);
                if (int.TryParse(list[0].ToString(), out count))
                {
                    DataCache.Instance().Set(key, count, DateTime.Now.AddMinutes(1.0));
                }
                else
                {
                    throw new Exception("获取当日注册总数失败");
                }
            }
            return (int)DataCache.Instance().Get(key);
        }
    }
}
