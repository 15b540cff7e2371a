/*
 * Manages back-office administrators: loading, login checks, adding with a unique user name,
 * updating, soft deletion, paged search and reading permission flags. All data goes through the
 * shared persistence service, with user names passed through SqlEscape. Permissions are a string
 * of 0 and 1 characters. For the logged-in admin it is kept in the session under "power", and the
 * character at a 1-based position says whether that module is allowed.
 */
using System;
using System.Collections.Generic;
using DomainModel.Entities;
using System.Collections;
using MIROVIA.AF.Persistence;
using MIROVIA.Enums;
using System.Web;

namespace MIROVIA.Services
{
    /// <summary>
    /// 后台管理员服务
    /// </summary>
    public sealed class SystemAdminService
    {
        #region 单体模式
        private static SystemAdminService _instance = null;

        public static SystemAdminService Instance()
        {
            if (_instance == null)
            {
                _instance = new SystemAdminService();
            }
            return _instance;
        } 
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        private SystemAdminService()
        {
        }

        /// <summary>
        /// 根据ID获取一个SystemAdmin实体
        /// </summary>
        public SystemAdmin LoadModelByID(int ID)
        {
            // `as` returns null when nothing matches or the object is another type. GetModelByID2
            // casts directly instead, so a non-SystemAdmin result throws InvalidCastException.
            return PersistenceService.Instance().Get(typeof(SystemAdmin), ID) as SystemAdmin;
        }

        public SystemAdmin GetModelByID2(int ID)
        {
            return (SystemAdmin)PersistenceService.Instance().Get(typeof(SystemAdmin), ID);
        }

        public IList GetModelByUserName(string username)
        {
            return PersistenceService.Instance().Find("from SystemAdmin Where UserName='" + SqlEscape(username) + "'");
        }

        /// <summary>
        /// 获取
        /// </summary>
        public IList<SystemAdmin> GetModelByUserName2(string username)
        {
            // The cast to IList<SystemAdmin> succeeds only when the list returned by Find
            // implements that generic interface; otherwise it throws InvalidCastException.
            return (IList<SystemAdmin>)PersistenceService.Instance().Find("from SystemAdmin Where UserName='" + SqlEscape(username) + "'");
        }
        /// <summary>
        /// 获取
        /// </summary>
        public IList<SystemAdmin> GetModelByUserName3(string username)
        {
            return (IList<SystemAdmin>)PersistenceService.Instance().Find("from SystemAdmin Where UserName='" + SqlEscape(username) + "'");
        }
        public IList<SystemAdmin> GetModelByLikeUserName(string username)
        {
            // The user name is matched exactly with =, the same query as in the methods above.
            return (IList<SystemAdmin>)PersistenceService.Instance().Find("from SystemAdmin Where UserName='" + SqlEscape(username) + "'");
        }

        /// <summary>
        /// 登录操作
        /// </summary>
        public bool Login(string UserName,string UserPwd)
        {
            IList list;
            // Only admins not marked deleted are considered here.
            list= PersistenceService.Instance().Find("From SystemAdmin Where IsDel=0 and UserName = '"+SqlEscape(UserName)+"'");
            if (list == null)
            {
                return false;
            }
            else if (list.Count<1)
            {
                return false;
            }
            else
            {
                foreach (SystemAdmin admin in list)
                {
                    // Both passwords are trimmed and lowercased before comparing, so " Abc "
                    // matches "abc". Any one matching row is enough.
                    if (admin.UserPwd.Trim().ToLower() == UserPwd.Trim().ToLower())
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// 添加一个管理员
        /// </summary>
        public int Add(SystemAdmin systemAdmin)
        {
            long result;
            IList list;
            int ID;
            try
            {
                // Deleted admins are not filtered out here, so a soft-deleted user name still
                // blocks reuse.
                list = PersistenceService.Instance().Find("From SystemAdmin where UserName='" + SqlEscape(systemAdmin.UserName) + "'");
                if (list!=null)
                {
                    result = list.Count;
                }
                else
                {
                    result = 0;
                }

                if (result < 1)
                {
                    PersistenceService.Instance().Save(systemAdmin);
                    // The new ID is read from the entity after Save. A duplicate user name returns
                    // -1 without saving.
                    ID = systemAdmin.ID;
                }
                else
                {
                    ID = -1;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return ID;
        }

        /// <summary>
        ///  修改管理员
        /// </summary>
        public bool Update(SystemAdmin systemadmin)
        {
            PersistenceService.Instance().Update(systemadmin);
            return true;
        }

        /// <summary>
        /// 删除一个管理员（实际上是将IsDel变成true,交给定时任务删除）
        /// </summary>
        public bool Delete(int ID)
        {
            // This is a soft delete: the row is kept with IsDel set, which Login filters out. A
            // missing ID returns false.
            SystemAdmin admin = (SystemAdmin)PersistenceService.Instance().Get(typeof(SystemAdmin), ID);
            if (admin == null)
            {

                return false;
            }
            else
            {
                admin.IsDel = true;
                PersistenceService.Instance().SaveOrUpdate(admin);
                return true;
            }
        }

        /// <summary>
        /// 查找一个管理员
        /// </summary>
        public IList Find(string UserName, int currentPage, int pageSize, ref int PageCount)
        {
            // Performs a substring search with the newest ID first. SqlEscape only doubles quotes,
            // so % and _ supplied by the caller still act as LIKE wildcards.
            string sql = "from SystemAdmin where UserName like '%" + SqlEscape(UserName) + "%'";
            return PersistenceService.Instance().Find(currentPage, pageSize, ref PageCount, sql, null," Order by ID desc");
        }
        /// <summary>
        /// 检查登录用户是否具有某模块的操作权力
        /// </summary>
        /// <param name="apt">操作权力枚举类型</param>
        public static bool CheckAdminPower(AdminPowerType apt)
        {
            // No power string in the session means no permission.
            if (HttpContext.Current.Session["power"] != null)
            {
                string power = HttpContext.Current.Session["power"].ToString();
                // The enum value is a 1-based position. With power "0101" and a value of 2, index
                // 1 holds "1" and the check passes, while a value of 3 reads "0" and fails.
                int position = (int)apt;
                if (position-1 < power.Length)
                {
                    try
                    {
                        if (power.Substring(position-1, 1) == "1")
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                        
                    }
                    catch
                    {
                        // A value of 0 or less makes position-1 negative. That still passes the
                        // length check, so Substring throws and this catch returns false.
                        return false;
                    }
                    
                }
                else
                {
                    return false;
                }
                
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 判断某个权限字符串的某个位是否为True
        /// </summary>
        public static bool Power(string power,int position)
        {
            // Applies the same rule as CheckAdminPower to a string the caller supplies. power must
            // not be null, because its Length is read before the try.
            if (position - 1 < power.Length)
            {
                try
                {
                    if (power.Substring(position-1, 1) == "1")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                }
                catch
                {
                    return false;
                }

            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 转义查询语句中的单引号
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
