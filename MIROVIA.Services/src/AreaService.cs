/*
 * Looks up provinces and cities in the Area_province and Area_city tables with SQL run through
 * SqlHelper on the inherited connection string, and serves the results to Web Forms controls and
 * other services. The open-province list and the open cities of each province are cached in
 * DataCache for a day; the other lookups query every time. GetPidAid turns a name into a province
 * and city id pair by trying a city prefix match first and a province prefix match second. The
 * last two methods read the selected province and city from cookies, or through CityService and
 * ProvinceService, to record a teacher's first address or to show the current area name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

using MIROVIA.AF.SqlHelper;
using System.Web.UI.WebControls;
using MIROVIA.Services;
using MIROVIA.AF.Cache;
using Utility;
namespace MIROVIA.Services
{
    /// <summary>
    /// Inherits SQLDBConfig for its ConnectionString, which every query in this class passes to
    /// SqlHelper.
    /// </summary>
    public sealed class AreaService : SQLDBConfig
    {
        #region 单例模式getInstance
        /// <summary>
        /// The constructor is private, so Instance is the only way to get this object.
        /// </summary>
        private static AreaService _instance;

        /// <summary>
        /// 单例
        /// </summary>
        /// <returns></returns>
        public static AreaService Instance()
        {
            if (_instance == null)
            {
                _instance = new AreaService();
            }
            return _instance;
        }
        #endregion

        /// <summary>
        /// 直辖市(市,Father省ID)
        /// </summary>
        public string[] ZhiXiaShi = new string[] { "北京市","天津市","上海市","重庆市","台湾省","香港特别行政区","澳门特别行政区","新疆维吾尔自治区","西藏自治区","宁夏回族自治区","青海省","广西壮族自治区" };
        private AreaService()
        {
        }

        #region method
        /// <summary>
        /// 根据sql返回DataSet
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataSet GetDataSet(string sql)
        {
            // Runs the SQL as a plain text command and returns every result set, but callers here
            // read only Tables[0].
            return  MIROVIA.AF.SqlHelper.SqlHelper.ExecuteDataset(base.ConnectionString,CommandType.Text,sql);
        }

        /// <summary>
        /// 绑定下拉列表
        /// </summary>
        /// <param name="ddlProvince"></param>
        public void province_bind(DropDownList ddlProvince)
        {
            // Selects every province whatever its IsOpen value, unlike GetAllProvinceID, which
            // keeps only open ones.
            string strSql = "select provinceID,province from Area_province";
            DataSet ds = this.GetDataSet(strSql);
            // With AppendDataBoundItems set, items already in the list, such as one declared in
            // markup, stay in front of the bound provinces, and binding the same list twice adds
            // the provinces twice.
            ddlProvince.AppendDataBoundItems = true;
            ddlProvince.DataSource = ds;
            // The item value is the province id and the displayed text is the province name.
            ddlProvince.DataValueField = "provinceID";
            ddlProvince.DataTextField = "province";
            ddlProvince.DataBind();
        }
        /// <summary>
        /// Returns the province name for an id and throws only for a negative id; an id of 0, or
        /// any id with no row, returns the unknown-province text instead.
        /// </summary>
        public string GetProvinceNameByID(int ProvinceID)
        {
            if (ProvinceID < 0)
            {
                throw new Exception("省份ID不能小于零");
            }
            string sql = "select province from Area_province Where provinceID=" + ProvinceID;
            using (DataSet ds = this.GetDataSet(sql))
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // If several rows share the id, only the first is used.
                        return ds.Tables[0].Rows[0]["province"].ToString();
                    }
                    else
                    {
                        return "未知省";
                    }
                }
                else
                {
                    return "未知省";
                }
            }
        }

        /// <summary>
        /// 根据市ID获取市名称
        /// </summary>
        /// <param name="CityID"></param>
        /// <returns></returns>
        public string GetCityNameByCityID(int CityID)
        {
            // Same pattern as the province lookup: only a negative id throws, and a missing row
            // returns the unknown-city text.
            if (CityID < 0)
            {
                throw new Exception("市ID不能小于零");
            }
            string sql = "select city from Area_city Where cityID=" + CityID;
            using (DataSet ds = this.GetDataSet(sql))
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        return ds.Tables[0].Rows[0]["city"].ToString();
                    }
                    else
                    {
                        return "未知市";
                    }
                }
                else
                {
                    return "未知市";
                }
            }
        }

        /// <summary>
        /// 取得所有的省id
        /// </summary>
        /// <returns></returns>
        public IList<string[]> GetAllProvinceID()
        {
            // The key is fixed because the result does not depend on any argument.
            string key = "AreaService_GetAllProvinceID";
            DataCache dc = DataCache.Instance();
            if (dc.Get(key) != null)
            {
                return (IList<string[]>)dc.Get(key);
            }
            IList<string[]> list = new List<string[]>();
            // Only provinces with IsOpen = 1 are listed.
            string sql = "select provinceID,province from Area_province where IsOpen=1 ";
            using (DataSet ds = this.GetDataSet(sql))
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            // Each entry is a two-element string array with the id at index 0 and
                            // the name at index 1.
                            list.Add(new string[] { ds.Tables[0].Rows[i]["provinceID"].ToString(), ds.Tables[0].Rows[i]["province"].ToString() });
                        }
                    }
                }
            }
            // An empty result is neither cached nor returned as an empty list: the caller gets
            // null, and the next call queries the database again.
            if (list != null && list.Count > 0)
            {
                // The entry lasts one day from storage, and the province open and close methods in
                // ProvinceService do not remove this key.
                dc.Set(key, list, DateTime.Now.AddDays(1));
                return list;
            }
            else
            {
                return null;
            }
           
        }

        /// <summary>
        /// 取得某一个省下的所有市
        /// </summary>
        /// <param name="ProvinceID"></param>
        /// <returns></returns>
        public IList<string[]> GetAllCityByProvince(string ProvinceID)
        {
            // A null or empty id returns null without touching the cache or the database.
            if(string.IsNullOrEmpty(ProvinceID))
            {
                return null;
            }
            // Each province gets its own key, e.g. id "5" gives
            // "AreaService_GetAllCityByProvince_5", so cities are cached per province.
            string key = "AreaService_GetAllCityByProvince_"+ProvinceID;
            DataCache dc = DataCache.Instance();
            if (dc.Get(key) != null)
            {
                return (IList<string[]>)dc.Get(key);
            }
            IList<string[]> list = new List<string[]>();
            // The province id is passed as the @father parameter, and only cities with IsOpen = 1
            // are returned.
            string sql = "select city,cityID from Area_city Where IsOpen=1 and father=@father";
            using (DataSet ds = MIROVIA.AF.SqlHelper.SqlHelper.ExecuteDataset(base.ConnectionString, CommandType.Text, sql, new SqlParameter("@father", ProvinceID)))
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            // The query selects city before cityID, but the pair is built id-first
                            // to match the layout of GetAllProvinceID.
                            list.Add(new string[] { ds.Tables[0].Rows[i]["cityID"].ToString(), ds.Tables[0].Rows[i]["city"].ToString() });
                        }
                    }
                }
            }
            // As with provinces, no open cities gives null and nothing is cached.
            if (list != null && list.Count>0)
            {
                dc.Set(key, list, DateTime.Now.AddDays(1));
                return list;
            }
            else
            {
                return null;
            }
           
        }


        /// <summary>
        /// 根据开通的省份或城市的名称取得省市ID
        /// </summary>
        /// <param name="PnameOrAname"></param>
        /// <param name="Pid"></param>
        /// <param name="Cid"></param>
        public void GetPidAid(string PnameOrAname, out string Pid, out string Cid)
        {
            string p_id = string.Empty;
            string city_id = string.Empty;
            // The city lookup runs first because a city match fills both ids at once.
            GetCID(PnameOrAname, ref p_id, ref city_id);
            if (string.IsNullOrEmpty(p_id) || string.IsNullOrEmpty(city_id))
            {
                // Runs only if the city lookup left an id empty. A province match sets the city id
                // to "0", which is not empty, so it passes the check below: a name matching only a
                // province gives Pid = its id and Cid = "0".
                GetPID(PnameOrAname, ref p_id, ref city_id);
            }
            if (string.IsNullOrEmpty(p_id) || string.IsNullOrEmpty(city_id))
            {
                // With no match at all, both outputs are "0". Both lookups throw on a null or
                // empty name, so this method does too.
                Pid = "0";
                Cid = "0";
            }
            else
            {
                Pid = p_id;
                Cid = city_id;
            }
        }

        /// <summary>
        /// 根据市名取得省市ID
        /// </summary>
        /// <param name="PnameOrAname"></param>
        /// <param name="Pid"></param>
        /// <param name="Cid"></param>
        public void GetCID(string PnameOrAname, ref string Pid, ref string Cid)
        {
            // GetPidAid calls this first, so an empty name fails here before any query.
            if (string.IsNullOrEmpty(PnameOrAname))
            {
                throw new Exception("参数不能为空");
            }
            // Prefix match: the name followed by anything, so a short name can match several
            // cities, and with no ORDER BY the first row the database returns wins.
            string sql = "select cityID,father from Area_city Where city like CONCAT(@name, '%')";
            using (DataSet ds = MIROVIA.AF.SqlHelper.SqlHelper.ExecuteDataset(base.ConnectionString, CommandType.Text, sql, new SqlParameter("@name", PnameOrAname)))
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The father column is the city's province id. When no row matches, both
                        // ref values are left as they were, which is how GetPidAid detects a miss.
                        Pid = ds.Tables[0].Rows[0]["father"].ToString();
                        Cid = ds.Tables[0].Rows[0]["cityID"].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// 获取省ID
        /// </summary>
        /// <param name="PnameOrAname"></param>
        /// <param name="Pid"></param>
        /// <param name="Cid"></param>
        public void GetPID(string PnameOrAname, ref string Pid, ref string Cid)
        {
            if (string.IsNullOrEmpty(PnameOrAname))
            {
                throw new Exception("参数不能为空");
            }
            // Same prefix rule as the city lookup, applied to province names.
            string sql = "select provinceID from Area_province Where province like CONCAT(@name, '%')";
            using (DataSet ds = MIROVIA.AF.SqlHelper.SqlHelper.ExecuteDataset(base.ConnectionString, CommandType.Text, sql, new SqlParameter("@name", PnameOrAname)))
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        Pid = ds.Tables[0].Rows[0]["provinceID"].ToString();
                        // A city id of "0" marks a province-level match.
                        Cid = "0";
                    }
                }
            }
        }

        /// <summary>
        /// 第一次访问的时候设置老师的所属地址和市县ID
        /// </summary>
        public void SetFirstCanTeacherAddress()
        {
            // Reads the same ProvinceID cookie that ProvinceService.GetCurrentProvinceID reads,
            // plus the CityID cookie.
            Cookie c = new Cookie();
            string pid = c.getCookie("ProvinceID");
            string aid = c.getCookie("CityID");
            c = null;

            // Each failed check throws the same message, so the caller cannot tell which cookie
            // was wrong.
            if (string.IsNullOrEmpty(pid))
            {
                throw new Exception("未选择您所在的城市！请先选择然后再来注册。");
            }
            int p_id = 0;
            if (!int.TryParse(pid, out p_id))
            {
                throw new Exception("未选择您所在的城市！请先选择然后再来注册。");
            }
            // The province id must be at least 1. The city id below only has to parse, so 0 or a
            // negative city id is passed on to AddFirst.
            if (p_id < 1)
            {
                throw new Exception("未选择您所在的城市！请先选择然后再来注册。");
            }
            if (string.IsNullOrEmpty(aid))
            {
                throw new Exception("未选择您所在的城市！请先选择然后再来注册。");
            }
            int ca_id = 0;
            if (!int.TryParse(aid, out ca_id))
            {
                throw new Exception("未选择您所在的城市！请先选择然后再来注册。");
            }

            try
            {
                // Any exception from AddFirst reaches the caller.
                CanTeachAddressService.Instance().AddFirst(p_id, ca_id);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 绑定区域
        /// </summary>
        /// <param name="ltArea"></param>
        public void bindArea(Literal ltArea)
        {
            // Without a target control there is nothing to set.
            if (ltArea == null)
            {
                return;
            }
            //城市服务中取当前选择的城市
            string cid = CityService.Instance().GetCurrentCityID();
            int ci_id = 0;
            string city_name;
            //取城市绑定到列表，如果当前城市不存在或CID不存在。取当前选择的省份
            if (int.TryParse(cid, out ci_id) && ci_id > 0)
            {
                // Trimmed so that a name made only of spaces counts as empty and falls through to
                // the province.
                city_name = CityService.Instance().GetCityName(ci_id).Trim();
                if (!string.IsNullOrEmpty(city_name))
                {
                    // A valid current city wins, and the province is not looked up.
                    ltArea.Text = city_name;
                    return;
                }
            }
            //不存在
            string pid = ProvinceService.Instance().GetCurrentProvinceID();
            int p_id = 0;
            // If the province id is missing or does not parse, ltArea.Text is left unchanged.
            if (int.TryParse(pid, out p_id))
            {
                string p_name;
                // Any id below 1, e.g. 0, uses the fixed province id passed below instead.
                if (p_id < 1)
                {
                    p_name = ProvinceService.Instance().GetPovinceName(310000);
                }
                else
                {
                    p_name = ProvinceService.Instance().GetPovinceName(p_id);
                }
                ltArea.Text = p_name;
            }
        }
        #endregion
    }
}
