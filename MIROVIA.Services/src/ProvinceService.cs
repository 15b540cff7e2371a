/*
 * Looks up provinces through HQL with named parameters. The name lookup by id caches the whole
 * Province object for a day; the other lookups query every time. The current province id is kept
 * in the ProvinceID cookie, which AreaService also reads. OpenProvince sets only the province's
 * IsOpen flag, while CloseProvince first closes every open city under it through CityService and
 * then the province.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI.WebControls;

using DomainModel.Entities;
using MIROVIA.AF.Persistence;
using MIROVIA.AF.Cache;
using Utility;

namespace MIROVIA.Services
{
    /// <summary>
    /// 省份服务
    /// </summary>
    public sealed class ProvinceService
    {
         #region 单例模式getInstance
        /// <summary>
        /// The constructor is private, so Instance is the only way to get this object.
        /// </summary>
        private static ProvinceService _instance=null;

        /// <summary>
        /// 单例
        /// </summary>
        /// <returns></returns>
        public static ProvinceService Instance()
        {
            if (_instance == null)
            {
                _instance =new ProvinceService();
            }
            return _instance;
        }
        #endregion
        /// <summary>
        /// 私有化构造防止初始化
        /// </summary>
        private ProvinceService()
        {
        }

        #region 以下是根据需要所添加的方法
        ///<summary>
        ///根据ProvinceID取Povince省份名
        ///</summary>
        ///<param name="ProvinceID"></param>
        ///<returns>省份名</returns>
        public string GetPovinceName(int ProvinceID)
        {
            if (string.IsNullOrEmpty(ProvinceID.ToString()))
            {
                throw new Exception("GetPovinceName 的参数不能为空");
            }
            // The key is "Province#" plus the id, e.g. 3 gives "Province#3", and the whole
            // Province object is stored under it.
            string cacheKey = "Province#" + ProvinceID.ToString();
            if (DataCache.Instance().Get(cacheKey) == null)
            {
                Province pro = new Province();
                // The int id is passed to the named parameter as a string.
                IList pro_list = PersistenceService.Instance().FindByNamedParam("from Province where ProvinceID=:PID ", "PID", ProvinceID.ToString());
                if (pro_list == null)
                {
                    throw new Exception("GetPovinceName 的参数所对应的省名不存在");
                }
                // Only a found province is cached. An unknown id returns an empty string and
                // queries again on every call.
                if (pro_list.Count > 0)
                {
                    pro = (Province)pro_list[0];
                    DataCache.Instance().Set(cacheKey, pro, DateTime.Now.AddDays(1));
                }
                else
                {
                    return string.Empty;
                }
            }
            // The name is read from the object stored in the cache, so it stays the same until
            // that entry expires, even after Save.
            return ((Province)DataCache.Instance().Get(cacheKey)).ProvinceName.ToString();
        }
        ///<summary>
        ///根据ProvinceName取ProvinceID
        ///</summary>
        ///<param name="ProvinceName"></param>
        ///<returns>省份ID</returns>
        public string GetProvinceID(string ProvinceName)
        {
            if (string.IsNullOrEmpty(ProvinceName))
            {
                throw new Exception("DAL.GetProvinceID 的参数不能为空");
            }
            Province pro = new Province();
            // Exact name match with no caching, unlike the prefix match in AreaService.
            IList pro_list = PersistenceService.Instance().FindByNamedParam("from Province where ProvinceName=:PName ", "PName", ProvinceName);
            if (pro_list == null)
            {
                throw new Exception("DAL.GetProvinceID 的参数所对应的省名不存在");
            }
            if (pro_list.Count > 0)
            {
                pro = (Province)pro_list[0];
                return pro.ProvinceID.ToString();
            }
            else
            {
                // An unknown name gives an empty string, not an exception.
                return "";
            }
        }

        /// <summary>
        /// 获取当前选择的省ID
        /// </summary>
        /// <returns></returns>
        public string GetCurrentProvinceID()
        {
            Cookie c = new Cookie();
            // Returns the raw cookie text. Callers such as AreaService.bindArea parse it
            // themselves.
            string pid = c.getCookie("ProvinceID");
            c = null;
            return pid;
        }

        /// <summary>
        /// 设置选择的省的ID
        /// </summary>
        /// <param name="ProvinceID"></param>
        public void SetCurrentProvinceID(string ProvinceID)
        {
            Cookie c = new Cookie();
            // Writes the same cookie that GetCurrentProvinceID and AreaService read, with 365 as
            // the cookie helper's lifetime argument.
            c.setCookie("ProvinceID", ProvinceID,365);
            c = null;
        }
        
        /// <summary>
        /// 根据省ID取得省对象
        /// </summary>
        /// <param name="Pid"></param>
        /// <returns></returns>
        public Province GetProvinceByPID(string Pid)
        {
            if (string.IsNullOrEmpty(Pid))
            {
                throw new Exception("获取省对象时pid不能为空");
            }
            // The id is bound as the PID parameter, so the string goes to the query as a value.
            string queryString = "From Province p where p.ProvinceID=:PID";
            IList list = PersistenceService.Instance().FindByNamedParam(queryString, "PID", Pid);
            if (list == null)
            {
                return null;
            }
            // Both a null list and an empty list give null, so callers only need to check for
            // null.
            if (list.Count < 1)
            {
                return null;
            }
            return (Province)list[0];
        }

        /// <summary>
        /// 保存省对象
        /// </summary>
        /// <param name="p"></param>
        public void Save(Province p)
        {
            if (p == null)
            {
                throw new Exception("保存省对象时对象不能为null");
            }
            // Saving does not remove the "Province#" cache entry used by GetPovinceName.
            PersistenceService.Instance().SaveOrUpdate(p);
        }

        /// <summary>
        /// 打开某个省
        /// </summary>
        /// <param name="ProvinceID"></param>
        /// <returns></returns>
        public bool OpenProvince(string ProvinceID)
        {
            // Only the province itself is opened, and its cities keep their own IsOpen state.
            Province p = GetProvinceByPID(ProvinceID);
            if (p == null)
            {
                return false;
            }
            p.IsOpen = true;
            this.Save(p);
            return true;
        }
        /// <summary>
        /// 关闭省
        /// </summary>
        /// <param name="PID"></param>
        /// <returns></returns>
        public bool CloseProvince(string PID)
        {
            //判断省份
            Province p = GetProvinceByPID(PID);
            if (p == null)
            {
                return false;
            }
            //关闭省份下的所有城市
            IList cityList = CityService.Instance().GetCitysByFather(PID);
            if (cityList != null)
            {
                foreach (City c in cityList)
                {
                    if (c.IsOpen == true)
                    {
                        c.IsOpen = false;
                        CityService.Instance().Save(c);
                    }
                }
            }
            // The province is marked closed only after all its cities are handled.
            p.IsOpen = false;
            this.Save(p);
            return true;
        }

        /// <summary>
        /// 获取开通的省份服务列表
        /// </summary>
        /// <returns></returns>
        public IList GetOpenProvinceList()
        {
            // IsOpen is compared with 1 in this HQL.
            string hqlQuery = "From Province p where p.IsOpen=1";
            // Queried on every call with no caching.
            return PersistenceService.Instance().Find(hqlQuery);
        }
        #endregion
    }
}
