/*
 * Keeps each logged-in user's list of saved ("collected") members: it adds, checks, removes, pages
 * and renders them as HTML table rows. Every query is limited to the current user. It reads the
 * member type from UserService, casts the current user entity to Teacher or Student to match, and
 * filters Collection rows on that user's ID and type. Add calls IsExistsCollectionUserName before
 * saving, so a user keeps at most one entry per collected name. GetCollections feeds BindList,
 * which builds each row through GetCollectionString by filling placeholders in the shared template
 * field.
 */
using System;
using System.Text;
using System.Collections;

using MIROVIA.AF.Persistence;
using DomainModel.Entities;
using Utility;

using MIROVIA.Enums;

namespace MIROVIA.Services
{
    /// <summary>
    /// service
    /// </summary>
    public sealed class CollectionService
    {
        /// <summary>
        /// Single shared instance, created on the first Instance() call. The constructor is
        /// private, so Instance() is the only way to obtain the service.
        /// </summary>
        private static CollectionService _instance;
        public static CollectionService Instance()
		{
			if (_instance == null)
			{
                _instance = new CollectionService();
			}
			return _instance;
		}

        private CollectionService() { }

        #region 收藏网址样式
       /// <summary>
       /// Row markup with {Placeholder} tokens. GetCollectionString fills {CollectionID} in two
       /// places, the row id and the delete call, plus {UserDetail}, {UserName}, {NewMessage},
       /// {MemberType} and {CreateDate}. Strings are immutable, so each Replace produces a new copy
       /// and this field never changes.
       /// </summary>
       private string template = @"<tr id=""Collection_ID_{CollectionID}"">
<td width=""179"" align=""center""><a href=""{UserDetail}"" target=""_blank"">{UserName}</a>&nbsp;&nbsp;<img src=""/images/zhanneixin.gif"" />&nbsp;<a href=""{NewMessage}"" target=""_blank"">站内信</a></td>
<td width=""178"" align=""center"">{MemberType}</td>
<td width=""120"" align=""center"">{CreateDate}</td>
<td width=""82"" align=""center""><a href=""javascript:Collection.Del('{CollectionID}')"" class=""red""><img src=""/images/email3.jpg"" width=""13"" height=""15"" /></a></td>
<td width=""168"" align=""center""><a href=""#"" class=""red""></a></td>
</tr>
";
        #endregion
        
        /// <summary>
        /// 获取网站收藏URL
        /// </summary>
        /// <returns></returns>
        public string GetCollectionUrl(string collectionUserName)
        { 
            // Only the name is URL-encoded, so a name containing '&' becomes %26 and a space
            // becomes '+'. This keeps the name a single query value.
            return "/Ajax/DoCollection.aspx?collectionUserName=" + System.Web.HttpUtility.UrlEncode(collectionUserName);
        }

        /// <summary>
        /// 添加收藏
        /// </summary>
        /// <param name="collectionUserName"></param>
        /// <returns></returns>
        public bool Add(string collectionUserName)
        {
            // Passes an empty url, so a user who is not logged in is sent to the login page with
            // an empty UrlReferrer value.
            return Add(collectionUserName, string.Empty);
        }
        /// <summary>
        /// Saves a Collection that links the current user to the member named collectionUserName.
        /// When no user ID cookie is present it shows an alert, redirects and returns false. Every
        /// other failure throws, so callers must handle both outcomes.
        /// </summary>
        public bool Add(string collectionUserName, string url)
        {
            // A null cookie and an empty cookie both count as not logged in and take the same
            // alert-and-redirect path. The url is appended to the login address as it is.
            if (UserService.Instance().GetUserIDCookies() == null)
            {
                Jscript.AlertAndRedirect("对不起！您还未登陆。", "/login.aspx?UrlReferrer=" + url);
                return false;
            }
            if (string.IsNullOrEmpty(UserService.Instance().GetUserIDCookies()))
            {
                Jscript.AlertAndRedirect("对不起！您还未登陆。", "/login.aspx?UrlReferrer=" + url);
                return false;
            }
            if (string.IsNullOrEmpty(collectionUserName))
            {
                throw new Exception("要收藏的用户不能为空！");
            }
            // The duplicate check uses the same user ID, user type and collected name as the
            // DelbyUserName query. A name already collected therefore raises an exception instead
            // of creating a second row.
            if (IsExistsCollectionUserName(collectionUserName))
            {
                throw new Exception("您已经收藏过该会员，不可以重复收藏！");
            }
            // The current member type decides which entity cast applies. Any type other than T or
            // S throws, so only those two can own collections.
            MemberType MemberType = UserService.Instance().GetCurrentUserMemberType();
            Collection entiti = new Collection();
            if (MemberType == MemberType.T)
            {
                Teacher teacher = (Teacher)UserService.Instance().GetCurrentUserEntiti();
                if (teacher == null)
                {
                    throw new Exception("获取用户信息异常！");
                }
                entiti.UserID = teacher.ID.ToString();
                entiti.UserName = teacher.UserName;
                entiti.UserType = MemberType.T;
            }
            else if (MemberType == MemberType.S)
            {
                Student student = (Student)UserService.Instance().GetCurrentUserEntiti();
                if (student == null)
                {
                    throw new Exception("获取用户信息异常！");
                }
                entiti.UserID = student.ID.ToString();
                entiti.UserName = student.UserName;
                entiti.UserType = MemberType.S;
            }
            else
            {
                throw new Exception("用户类型异常！");
            }
            //获取被收藏人信息
            string collectionUserID = UserService.Instance().GetUserID(collectionUserName);
            if (string.IsNullOrEmpty(collectionUserID))
            {
                throw new Exception("获取收藏人ID时异常！");
            }
            entiti.CollectionUserID = collectionUserID;
            entiti.CollectionUserName = collectionUserName;
            entiti.CollectionUserType = UserService.Instance().GetUserMemberTypeByUserID(collectionUserID);
            // The Collection is persisted in a single Save call, and only after every check above
            // has passed.
            PersistenceService.Instance().Save(entiti);
            return true;
        }

        /// <summary>
        /// 删除收藏的会员
        /// </summary>
        /// <param name="collectionUserName"></param>
        public void DelbyUserName(string collectionUserName)
        {
            // Deletes every Collection row the current user has for this name, which is normally
            // zero or one given Add's duplicate check. Query results are copied into an ArrayList
            // before DeleteAll, and a null or empty result deletes nothing. Any member type other
            // than S or T throws.
            MemberType MemberType = UserService.Instance().GetCurrentUserMemberType();
            if (MemberType == MemberType.S)
            {
                Student student = (Student)UserService.Instance().GetCurrentUserEntiti();
                if (student == null)
                {
                    throw new Exception("获取用户信息异常！");
                }
                // The name goes through EscapeHql because it sits inside a quoted HQL literal. The
                // user ID and the integer value of the member type come from the current user.
                string hql = "From Collection c Where c.UserID='" + student.ID.ToString() + "' and c.UserType=" + (int)MemberType.S + " and c.CollectionUserName='" + EscapeHql(collectionUserName) + "' ";
                IList list = PersistenceService.Instance().Find(hql);
                if (list != null && list.Count > 0)
                {
                    ArrayList arrayList = new ArrayList();
                    foreach (Collection collection in list)
                    {
                        arrayList.Add(collection);
                    }
                    PersistenceService.Instance().DeleteAll(arrayList);
                    arrayList = null;
                }
                list = null;
            }
            else if (MemberType == MemberType.T)
            {
                Teacher teacher = (Teacher)UserService.Instance().GetCurrentUserEntiti();
                if (teacher == null)
                {
                    throw new Exception("获取用户信息异常！");
                }
                string hql = "From Collection c Where c.UserID='" + teacher.ID.ToString() + "' and c.UserType=" + (int)MemberType.T + " and c.CollectionUserName='" + EscapeHql(collectionUserName) + "' ";
                IList list = PersistenceService.Instance().Find(hql);
                if (list != null && list.Count > 0)
                {
                    ArrayList arrayList = new ArrayList();
                    foreach (Collection collection in list)
                    {
                        arrayList.Add(collection);
                    }
                    PersistenceService.Instance().DeleteAll(arrayList);
                    arrayList = null;
                }
                list = null;
            }
            else
            {
                throw new Exception("系统异常-CollectionService 168！");
            }
        }

        /// <summary>
        /// 删除指定收藏
        /// </summary>
        /// <param name="collectionID"></param>
        public void DelByID(string collectionID)
        {
            // An empty ID returns without doing anything. An ID with no matching row is handled
            // the same way below.
            if (string.IsNullOrEmpty(collectionID))
            {
                return;
            }
            Collection model = (Collection)PersistenceService.Instance().Get(typeof(Collection), collectionID);
            // The row is deleted only when its UserID equals the current user ID cookie, so a user
            // removes only their own entries. A mismatch returns silently, just like a missing
            // row.
            if (model == null || model.UserID != UserService.Instance().GetUserIDCookies())
            {
                return;
            }
            PersistenceService.Instance().Delete(model);
        }
        /// <summary>
        /// 判断是否已经收藏过该用户
        /// </summary>
        /// <param name="collectionUserName"></param>
        /// <returns></returns>
        public bool IsExistsCollectionUserName(string collectionUserName)
        {
            // Returns true when at least one Collection row matches the current user's ID and type
            // and the given name. A null or empty result returns false. A member type other than S
            // or T throws rather than returning false.
            MemberType MemberType = UserService.Instance().GetCurrentUserMemberType();
            if (MemberType == MemberType.S)
            {
                Student student = (Student)UserService.Instance().GetCurrentUserEntiti();
                if (student == null)
                {
                    throw new Exception("获取用户信息异常！");
                }
                string hql = "From Collection c Where c.UserID='" + student.ID.ToString() + "' and c.UserType=" + (int)MemberType.S + " and c.CollectionUserName='" + EscapeHql(collectionUserName) + "' ";
                IList list = PersistenceService.Instance().Find(hql);
                if (list != null)
                {
                    if (list.Count > 0)
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
            else if (MemberType == MemberType.T)
            {
                Teacher teacher = (Teacher)UserService.Instance().GetCurrentUserEntiti();
                if (teacher == null)
                {
                    throw new Exception("获取用户信息异常！");
                }
                string hql = "From Collection c Where c.UserID='" + teacher.ID.ToString() + "' and c.UserType=" + (int)MemberType.T + " and c.CollectionUserName='" + EscapeHql(collectionUserName) + "' ";
                IList list = PersistenceService.Instance().Find(hql);
                if (list != null)
                {
                    if (list.Count > 0)
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
            else
            {
                throw new Exception("系统异常-CollectionService 252！");
            }
        }

        /// <summary>
        /// 获取会员收藏列表
        /// </summary>
        /// <param name="currentPage"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageCount"></param>
        /// <returns></returns>
        public IList GetCollections(int currentPage, int pageSize, ref int pageCount)
        {
            // Returns one page of the current user's collections, newest CreateDate first, and
            // passes pageCount by ref to PersistenceService.Find. An empty page and a member type
            // other than S or T both return null rather than an empty list, and BindList turns
            // null into an empty string.
            MemberType MemberType = UserService.Instance().GetCurrentUserMemberType();
            if (MemberType == MemberType.S)
            {
                Student student = (Student)UserService.Instance().GetCurrentUserEntiti();
                if (student == null)
                {
                    throw new Exception("获取用户信息异常！");
                }
                string hql = "From Collection c Where c.UserID='" + student.ID.ToString() + "' and c.UserType=" + (int)MemberType.S;
                string orderBy = " Order By c.CreateDate Desc";
                IList list = PersistenceService.Instance().Find(currentPage, pageSize, ref pageCount, hql, null, orderBy);
                if (list != null && list.Count > 0)
                {
                    return list;
                }
                return null;
            }
            else if (MemberType == MemberType.T)
            {
                Teacher teacher = (Teacher)UserService.Instance().GetCurrentUserEntiti();
                if (teacher == null)
                {
                    throw new Exception("获取用户信息异常！");
                }
                string hql = "From Collection c Where c.UserID='" + teacher.ID.ToString() + "' and c.UserType=" + (int)MemberType.T;
                string orderBy = " Order By c.CreateDate Desc";
                IList list = PersistenceService.Instance().Find(currentPage, pageSize, ref pageCount, hql, null, orderBy);
                if (list != null && list.Count > 0)
                {
                    return list;
                }
                return null;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 绑定列表
        /// </summary>
        /// <param name="lists"></param>
        /// <returns></returns>
        public string BindList(IList lists)
        {
            // Null and empty lists both produce an empty string. Otherwise rows are joined in list
            // order, so the newest-first order from GetCollections is kept.
            if (lists != null)
            {
                if (lists.Count > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    // The foreach casts every item to Collection, so the list must contain only
                    // Collection objects.
                    foreach (Collection model in lists)
                    {
                        sb.Append(GetCollectionString(model));
                    }
                    return sb.ToString();
                }
                else
                {
                    return string.Empty;
                }
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 获取会员收藏字符串
        /// </summary>
        /// <param name="collection"></param>
        /// <returns></returns>
        private string GetCollectionString(Collection collection)
        {
            // A null entry produces an empty string, so BindList adds nothing for it.
            if (collection == null)
            {
                return string.Empty;
            }
            string template_Clone = template;
            template_Clone = template_Clone.Replace("{CollectionID}", collection.ID.ToString());
            // The user name and the message URL are HTML-encoded before going into the markup. The
            // ID, the member type name and the date are inserted unchanged.
            template_Clone = template_Clone.Replace("{UserName}", System.Web.HttpUtility.HtmlEncode(collection.CollectionUserName));
            template_Clone = template_Clone.Replace("{MemberType}", MemberTypeHelper.GetMemberTypeName(collection.CollectionUserType));
            template_Clone = template_Clone.Replace("{CreateDate}", collection.CreateDate.ToString());
            template_Clone = template_Clone.Replace("{NewMessage}", System.Web.HttpUtility.HtmlEncode(MessageService.Instance().GetNewMessageUrl(collection.CollectionUserName)));

            // The detail link depends on the collected member's type. For T it is built from the
            // collected user ID and inserted as returned. For S it is built from the collected
            // user name and HTML-encoded. Any other type gets a javascript:void(0) link that does
            // nothing.
            if (collection.CollectionUserType == MemberType.T)
            {
                template_Clone = template_Clone.Replace("{UserDetail}", TeacherService.Instance().GetTeacherDetailUrl(collection.CollectionUserID));
            }
            else if (collection.CollectionUserType == MemberType.S)
            {
                template_Clone = template_Clone.Replace("{UserDetail}", System.Web.HttpUtility.HtmlEncode(StudentService.Instance().GetStudentDetailUrl(collection.CollectionUserName)));
            }
            else
            { 
                template_Clone = template_Clone.Replace("{UserDetail}","javascript:void(0)"); ;
            }
            return template_Clone;
        }

        /// <summary>
        /// 转义HQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeHql(string value)
        {
            // Doubles every single quote, so O'Neil becomes O''Neil and stays inside its quoted
            // HQL literal. A null value is returned as null.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
