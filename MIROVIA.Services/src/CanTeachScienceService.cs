/*
 * Resolves teaching subjects (CanTeachScience) and their categories (CanTeachScienceType) between
 * IDs and display names, and renders them as dropdown choices. Lookups go through
 * PersistenceService, and most results are kept in DataCache under a key made of the method name
 * plus the argument, expiring after one or three days. Display names have the form
 * category—subject, built by GetCanTeachScienceAllName and parsed back by
 * GetCanTeachScienceIDByName from the part after the last dash. The comma-separated converters
 * call these per item, and the HTML builders combine the category list with each category's
 * subject list.
 */
using System;
using System.Collections;
using System.Text;
using System.Collections.Generic;
using MIROVIA.AF.Cache;
using MIROVIA.AF.Persistence;
using MIROVIA.AF.Common;
using DomainModel.Entities;
using System.Web.UI.WebControls;
using System.Web;

namespace MIROVIA.Services
{
    public sealed class CanTeachScienceService
    {
        #region 多线程单例
        /// <summary>
        /// CanTeachScienceService单例
        /// </summary>
        private static CanTeachScienceService _instance;

        /// <summary>  
        /// 获取CanTeachScienceService静态实例。  
        /// </summary>  
        /// <returns>The CanTeachScienceService instance.</returns>  
        public static CanTeachScienceService Instance()
        {
            // Created lazily on the first call; the methods below also reach their siblings
            // through Instance(), so they all share this one object.
            if (_instance == null)
            {
                _instance = new CanTeachScienceService();
            }
            return _instance;
        }
        #endregion

        #region Construct
        private CanTeachScienceService()
        {

        }
        #endregion

        #region Save
        /// <summary>
        /// 保存CanTeachScience
        /// </summary>
        /// <param name="canTeachScienceOrType"></param>
        public void Save(object canTeachScienceOrType)
        {
            // Accepts any entity, so subjects and categories are both saved here; nothing in this
            // class clears the cached names or lists when a save happens.
            PersistenceService.Instance().SaveOrUpdate(canTeachScienceOrType);
        }
        #endregion

        #region GetCanTeachScienceTypeList
        /// <summary>
        /// 获取全部科目类别
        /// </summary>
        /// <returns></returns>
        public IList GetCanTeachScienceTypeList()
        {
            // Not cached: each call queries every category, ordered by ascending ID.
            return PersistenceService.Instance().Find("From CanTeachScienceType Order By ID Asc");
        }
        #endregion


        /// <summary>
        /// 根据科目ID集合 获取对应的科目名称集合
        /// </summary>
        /// <param name="inputString"></param>
        /// <returns></returns>
        public string GetGetCanTeachScienceAllName(string inputString)
        {
            // Empty items from doubled or trailing commas are dropped before lookup.
            string[] strIDs = inputString.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            StringBuilder AllName = new StringBuilder();
            foreach (string item in strIDs)
            {
                int id = 0;
                // Numeric items become category—subject names and other items are copied
                // unchanged. Example: "3,abc" gives the name for ID 3, then "abc", joined by a
                // comma. An unknown ID adds an empty string, and "0" or a negative number throws
                // inside GetCanTeachScienceAllName.
                if (int.TryParse(item, out id))
                {
                    AllName.Append(GetCanTeachScienceAllName(id));
                }
                else
                {
                    AllName.Append(item);
                }
                AllName.Append(",");
            }
            // Removes the separator left after the last item, then any surrounding whitespace.
            return (AllName.ToString()).TrimEnd(',').Trim();
        }



        #region 从科目名称中获取CanTeachScienceID
        /// <summary>
        /// 从科目名称中获取CanTeachScienceID
        /// </summary>
        /// <param name="inputString"></param>
        /// <returns></returns>
        public string GetCanTeachScienceID(string inputString)
        {
            // Null or empty input throws; input made only of commas passes this check but leaves
            // an empty array, so the index into element 0 below throws.
            if (string.IsNullOrEmpty(inputString))
            {
                throw new Exception("不能为空！");
            }
            string[] strCanTeachScienceNameArray = inputString.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            // With several names each one is resolved and the results are rejoined with commas; a
            // name that cannot be resolved appears as itself in the output.
            if (strCanTeachScienceNameArray.Length > 1)
            {
                StringBuilder returnValue = new StringBuilder();
                foreach (string canTeachScienceName in strCanTeachScienceNameArray)
                {
                    returnValue.Append(GetCanTeachScienceIDByName(canTeachScienceName));
                    returnValue.Append(",");
                }
                return returnValue.ToString().TrimEnd(new char[] { ',' });

            }
            else
            {
                return GetCanTeachScienceIDByName(strCanTeachScienceNameArray[0]);
            }
        }
        #region 从科目名称中获取CanTeachScienceID
        /// <summary>
        /// 从科目名称中获取CanTeachScienceID
        /// </summary>
        /// <param name="CanTeachScience"></param>
        /// <returns></returns>
        public string GetCanTeachScienceIDByName(string CanTeachScience)
        {
            // Null or empty names throw rather than producing an empty ID.
            if (string.IsNullOrEmpty(CanTeachScience))
            {
                throw new Exception("CanTeachScience 不能为空！");
            }
            //去缓存中获取
            string cacheKey = "GetCanTeachScienceIDByName" + CanTeachScience;
            // The key holds the full input, so "X—Y" and "Y" get separate cache entries even
            // though both search for the same subject name.
            if (DataCache.Instance().Get(cacheKey) == null)
            {
                // Only the text after the last em dash is searched. Example: "X—Y" splits into "X"
                // and "Y", and only "Y" is matched against CanTeachScienceName; input without a
                // dash is searched whole.
                string[] strCanTeachSceinceName = CanTeachScience.Split(new string[] { "—" }, StringSplitOptions.RemoveEmptyEntries);
                string SubjectCategor = strCanTeachSceinceName[strCanTeachSceinceName.Length - 1];//科目类别

                string hql = "From CanTeachScience Where CanTeachScienceName='" + SubjectCategor.Replace("'", "''") + "'";
                IList list = PersistenceService.Instance().Find(hql);
                //从数据库中搜索符合条件的记录
                if (list == null)
                {
                    // When nothing matches, the input is returned unchanged and nothing is cached,
                    // so the next call for it queries again.
                    return CanTeachScience;
                }
                if (list.Count < 1)
                {
                    return CanTeachScience;
                }

                // The first match wins when several subjects share a name; its integer ID is
                // cached as a string for three days.
                string id = ((DomainModel.Entities.CanTeachScience)list[0]).ID.ToString();
                if (string.IsNullOrEmpty(id))
                {
                    return CanTeachScience;
                }

                DataCache.Instance().Set(cacheKey, id, DateTime.Now.AddDays(3));
            }
            // Both the cache-hit path and the freshly stored path return through this cache read.
            return (string)DataCache.Instance().Get(cacheKey);

        }
        #endregion
        #endregion

        #region GetCanTeachScienceAllName
        /// <summary>
        /// 从CanTeachSecience中获取科目名称
        /// </summary>
        /// <param name="CanTeachScienceID"></param>
        /// <returns></returns>
        public string GetCanTeachScienceAllName(int CanTeachScienceID)
        {
            // Zero and negative IDs throw before any cache or database access.
            if (CanTeachScienceID < 1)
            {
                throw new Exception("ID 不能小于0");
            }

            //去缓存中获取
            string cacheKey = "GetCanTeachScienceAllName" + CanTeachScienceID.ToString();

            if (DataCache.Instance().Get(cacheKey) == null)
            {
                DomainModel.Entities.CanTeachScience canTeachScience = (DomainModel.Entities.CanTeachScience)PersistenceService.Instance().Get(typeof(DomainModel.Entities.CanTeachScience), CanTeachScienceID);

                if (canTeachScience == null)
                {
                    return string.Empty;
                }
                // The category name comes from GetCanTeacherScienceTypeName, which has its own
                // one-day cache; a missing subject or an unnamed category gives an empty result
                // that is not cached.
                string CanTeachScienceTypeName = GetCanTeacherScienceTypeName(canTeachScience.CanTeachScienceTypeID);
                if (string.IsNullOrEmpty(CanTeachScienceTypeName))
                {
                    return string.Empty;
                }
                // Example: a category named "X课程" with subject "Y" gives "X—Y"; the same em dash
                // is what GetCanTeachScienceIDByName splits on.
                string returnValue = CanTeachScienceTypeName.Replace("课程", "") + "—" + canTeachScience.CanTeachScienceName;

                DataCache.Instance().Set(cacheKey, returnValue, DateTime.Now.AddDays(3));
            }
            return (string)DataCache.Instance().Get(cacheKey);
        }
        #endregion
        #region GetCanTeachSecienceByType
        /// <summary>
        /// 获取CanTeachSecienceList
        /// </summary>
        /// <returns></returns>
        public IList GetCanTeachSecienceByType(int secienceType)
        {
            //去缓存中获取
            string cacheKey = "GetCanTeachSecienceByType" + secienceType.ToString();
            if (DataCache.Instance().Get(cacheKey) == null)
            {
                // secienceType is an int, so the HQL receives a plain number; subjects come
                // highest Orders first.
                string hqlCTSList = "From CanTeachScience Where CanTeachScienceTypeID=" + secienceType + " Order By Orders desc";
                IList list = PersistenceService.Instance().Find(hqlCTSList);
                // A null result returns null without caching, while an empty list is cached for a
                // day just like a full one.
                if (list == null)
                {
                    return null;
                }

                DataCache.Instance().Set(cacheKey, list, DateTime.Now.AddDays(1));
            }
            return (IList)DataCache.Instance().Get(cacheKey);

        }
        #endregion

        /// <summary>
        /// Builds option elements with no surrounding select: each category gives a header option
        /// with an empty value, followed by its subjects with ID values and category—subject text.
        /// Every name goes through the cached lookups, so one call can issue many queries only on a
        /// cold cache.
        /// </summary>
        public string GetAllCanteachSecienceList()
        {
            IList ctslist = CanTeachScienceService.Instance().GetCanTeachScienceTypeList();
            StringBuilder dllValue = new StringBuilder();
            foreach (CanTeachScienceType canTeachScienceTyple in ctslist)
            {
                dllValue.AppendFormat("<option value=\"\">---------{0}---------</option>", canTeachScienceTyple.TypeName);
                int id = canTeachScienceTyple.ID;
                IList list = CanTeachScienceService.Instance().GetCanTeachSecienceByType(id);
                if (list.Count > 0)
                {
                    foreach (object obj in list)
                    {
                        // Entries that are not CanTeachScience are skipped.
                        if (obj is CanTeachScience)
                        {
                            CanTeachScience cts = (CanTeachScience)obj;
                            dllValue.AppendFormat("<option value=\"{0}\">{1}</option>", cts.ID.ToString().Trim(), CanTeachScienceService.Instance().GetCanTeachScienceAllName(cts.ID));
                        }
                    }
               }
            }
            return dllValue.ToString();
        }

        #region 教参科目类别下拉列表
        /// <summary>
        /// 教参科目类别下拉列表
        /// </summary>
        /// <param name="ddl"></param>
        public void BindDDLCanTeachScienceTypeIDList(DropDownList ddl)
        {
            // Nothing is bound when the category list or the control is null; otherwise categories
            // are shown by TypeName with ID as the value.
            IList ctstlist = CanTeachScienceService.Instance().GetCanTeachScienceTypeList();
            if (ctstlist == null)
            {
                return;
            }
            if (ddl == null)
            {
                return;
            }
            ddl.DataSource = ctstlist;
            ddl.DataTextField = "TypeName";
            ddl.DataValueField = "ID";
            ddl.DataBind();
            // Inserted after DataBind because binding replaces the item list; the value 0 marks
            // that no category is chosen.
            ddl.Items.Insert(0, new System.Web.UI.WebControls.ListItem("请选择科目类别", "0"));
        }
        #endregion
        #region 教参科目类别下拉列表
        /// <summary>
        /// 教参科目类别下拉列表
        /// </summary>
        public string GetDDLCanTeachScienceTypeIDList()
        {
            // Offers the same choices as BindDDLCanTeachScienceTypeIDList, but as select markup
            // with a fixed name and id and the value-0 placeholder preselected; a null category
            // list gives an empty string.
            StringBuilder returnValue = new StringBuilder();
            IList ctstlist = CanTeachScienceService.Instance().GetCanTeachScienceTypeList();
            if (ctstlist == null)
            {
                return string.Empty;
            }
            returnValue.Append("<select name=\"ddlCanTeachScienceType\" id=\"ddlCanTeachScienceType\">");
            returnValue.Append("<option selected=\"selected\" value=\"0\">请选择科目类别</option>");

            foreach (CanTeachScienceType ctst in ctstlist)
            {
                returnValue.AppendFormat("<option value=\"{0}\">{1}</option>", ctst.ID.ToString(), ctst.TypeName);
            }

            returnValue.Append("</select>");

            return returnValue.ToString();
        }
        #endregion

        #region Teacher_CanTeachScience
        /// <summary>
        /// 根据可教类型ID，获取类型的名称
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetCanTeacherScienceTypeName(int id)
        {
            // Zero and negative IDs return an empty string without touching the cache.
            if (id < 1)
            {
                return string.Empty;
            }

            //去缓存中获取
            string cacheKey = "GetCanTeacherScienceTypeName" + id.ToString();
            if (DataCache.Instance().Get(cacheKey) == null)
            {
                DomainModel.Entities.CanTeachScienceType ctst = (DomainModel.Entities.CanTeachScienceType)PersistenceService.Instance().Get(typeof(DomainModel.Entities.CanTeachScienceType), id);
                // A missing category is not cached, so every call for that ID queries the database
                // again.
                if (ctst != null)
                {
                    DataCache.Instance().Set(cacheKey, ctst.TypeName, DateTime.Now.AddDays(1));
                }
            }
            // Falls back to an empty string whenever no name was stored, so callers never receive
            // null.
            return (string)DataCache.Instance().Get(cacheKey) ?? "";
        }
        #endregion
    }
}
