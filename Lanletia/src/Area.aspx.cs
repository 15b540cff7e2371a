/*
 * Answers a request carrying provinceid or cityid with a plain-text list of the child cities or
 * counties, written straight into the response instead of a rendered page. Page_Load checks the
 * province first, and since city_bind ends the response, a request with both ids only gets the
 * city list. Each id is read from view state first, then from the request, and is empty when
 * neither holds a value. Output is comma-separated id|name pairs: rows (5,"A") and (6,"B") give
 * "5|A,6|B".
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using MIROVIA.Services;
using MIROVIA.AF.Common;
using MIROVIA.AF.Persistence;
using MIROVIA.Enums;


public class Lanletia_Area : System.Web.UI.Page
{
    /// <summary>
    /// 页面加载
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        //绑定市
        if (provinceid != "")
        {
            city_bind(provinceid);
        }
        //绑定县
        if (cityid != "")
        {
            county_bind(cityid);
        }
    }

    #region 属性
    /// <summary>
    /// 省位置
    /// </summary>
    private string provinceid
    {
        get
        {
            // View state wins over the request value; an empty stored string counts as unset, so
            // the getter falls through to the request.
            if (this.ViewState["provinceid"] != null && this.ViewState["provinceid"].ToString() != "")
            {
                return this.ViewState["provinceid"].ToString();
            }
            else if (Request["provinceid"] != null && Request["provinceid"].ToString() != "")
            {
                return Request["provinceid"];
            }
            else
            {
                // An empty result tells Page_Load to skip this level.
                return "";
            }
        }
        set
        {
            this.ViewState["provinceid"] = value;
        }
    }

    /// <summary>
    /// 市位置
    /// </summary>
    private string cityid
    {
        get
        {
            if (this.ViewState["cityid"] != null && this.ViewState["cityid"].ToString() != "")
            {
                return this.ViewState["cityid"].ToString();
            }
            else if (Request["cityid"] != null && Request["cityid"].ToString() != "")
            {
                return Request["cityid"];
            }
            else
            {
                return "";
            }
        }
        set
        {
            this.ViewState["provinceid"] = value;
        }
    }

    public AreaService AreaDAL = AreaService.Instance();
    #endregion

    #region 方法
    /// <summary>
    /// 绑定市
    /// </summary>
    private void city_bind(string id)
    {
        string stringCity = "";
        int parsedId;
        // A non-numeric id skips the query and writes an empty body, and only the parsed integer
        // is placed into the SQL text.
        if (int.TryParse(id, out parsedId))
        {
            string SQL = "select cityID,city from Area_city where father = '" + parsedId.ToString() + "'";
            System.Data.DataSet ds = AreaDAL.GetDataSet(SQL);
            // With no rows the string stays empty, so the client receives an empty body.
            if (ds.Tables[0].Rows.Count != 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    stringCity += "," + ds.Tables[0].Rows[i][0].ToString() + "|" + ds.Tables[0].Rows[i][1].ToString();
                }
                // Removes the leading comma added before the first pair.
                stringCity = stringCity.Substring(1);
            }
        }
        Response.Write(stringCity);
        // Ends the response here, so the page markup is never rendered and the county check in
        // Page_Load is not reached.
        Response.End();
    }

    /// <summary>
    /// 绑定县
    /// </summary>
    private void county_bind(string id)
    {
        string stringCounty = "";
        int parsedId;
        if (int.TryParse(id, out parsedId))
        {
            // Same flow as city_bind, listing the counties whose father is the given city id.
            string SQL = "select areaID,area from Area_area where father = '" + parsedId.ToString() + "'";
            System.Data.DataSet ds = AreaDAL.GetDataSet(SQL);
            if (ds.Tables[0].Rows.Count != 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    stringCounty += "," + ds.Tables[0].Rows[i][0].ToString() + "|" + ds.Tables[0].Rows[i][1].ToString();
                }
                stringCounty = stringCounty.Substring(1);
            }
        }
        Response.Write(stringCounty);
        Response.End();
    }

    private void province_bind()
    {
    }
    #endregion
}
