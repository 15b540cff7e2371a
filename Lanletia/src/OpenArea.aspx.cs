/*
 * Admin page for opening and closing whole provinces or single cities, with a summary of what is
 * open now. Page_Load checks the login and the area-management power. On first load it fills the
 * province list, hooks the client script that loads cities, and renders the summary. Button1 opens
 * and Button2 closes, each through ProvinceService or CityService, and both rebuild the summary
 * with Bind afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MIROVIA.Services;
using DomainModel.Entities;

public partial class Lanletia_OpenArea : System.Web.UI.Page
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.WebControls.DropDownList ddlProvince;
    protected System.Web.UI.WebControls.DropDownList ddlCity;
    protected System.Web.UI.WebControls.Button Button1;
    protected System.Web.UI.WebControls.Button Button2;
    protected System.Web.UI.WebControls.Literal ltOpenArea;

    protected void Page_Load(object sender, EventArgs e)
    {
        AdminUtility.CheckAdmin();
        if (!SystemAdminService.CheckAdminPower(MIROVIA.Enums.AdminPowerType.地区管理))
        {
            Response.Redirect("err.htm");
        }
        if (!IsPostBack)
        {
            province_bind();
            ddlProvince.Attributes.Add("onchange", "XmlCityPost(this);");
            Bind();
        }
    }
    private void province_bind()
    {
        AreaService aService = AreaService.Instance();
        string sql = "select provinceID,province from Area_province";
        System.Data.DataSet ds = aService.GetDataSet(sql);
        // AppendDataBoundItems keeps items declared in the markup ahead of the bound provinces.
        ddlProvince.AppendDataBoundItems = true;
        ddlProvince.DataSource = ds;
        ddlProvince.DataValueField = "provinceID";
        ddlProvince.DataTextField = "province";
        ddlProvince.DataBind();
    }
    /// <summary>
    /// With no city chosen, the whole province is opened; otherwise only the chosen city is opened.
    /// The city value comes from the client-side list.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        // A blank or 0 province stops with an alert and changes nothing.
        if (string.IsNullOrEmpty(ddlProvince.SelectedValue)||ddlProvince.SelectedValue=="0")
        {
            Utility.Jscript.Alert("请选择省份", this.Page);
            return;
        }
        string provinceID = ddlProvince.SelectedValue;
        if (string.IsNullOrEmpty(Request["ddlCity"])||Request["ddlCity"]=="0")
        {
            ProvinceService pService = ProvinceService.Instance();
            // Province and city ids are passed on as the raw selected strings, not parsed.
            pService.OpenProvince(provinceID);
        }
        else
        {
            string cityID = Request["ddlCity"];
            CityService cService = CityService.Instance();
            cService.OpenCity(cityID);
        }
        // Rebuild the open-area summary so the change shows right away.
        Bind();

    }
    /// <summary>
    /// This mirrors Button1 but closes the province or city instead.
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty(ddlProvince.SelectedValue) || ddlProvince.SelectedValue == "0")
        {
            Utility.Jscript.Alert("请选择省份", this.Page);
            return;
        }
        string provinceID = ddlProvince.SelectedValue;
        if (string.IsNullOrEmpty(Request["ddlCity"]) || Request["ddlCity"] == "0")
        {
            ProvinceService pService = ProvinceService.Instance();
            pService.CloseProvince(provinceID);
        }
        else
        {
            string cityID = Request["ddlCity"];
            CityService cService = CityService.Instance();
            cService.CloseCity(cityID);
        }
        Bind();
    }
    /// <summary>
    /// Each open province becomes a one-row table listing its open cities; a null list from either
    /// service just leaves that part out.
    /// </summary>
    protected void Bind()
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        // Open provinces are fetched once, then a separate CityService call runs for each open
        // province.
        System.Collections.IList openProvinceList= ProvinceService.Instance().GetOpenProvinceList();
        if (openProvinceList != null)
        {
            foreach (Province p in openProvinceList)
            {
                sb.Append("<table border=\"0\">");
                sb.Append("<tr>");
                // Names are written into the HTML without encoding.
                sb.AppendFormat("<td>{0}</td>", p.ProvinceName);
                sb.Append("<td>");
                // GetOpenCityList takes the province id as a string, hence the ToString.
                System.Collections.IList openCityList = CityService.Instance().GetOpenCityList(p.ProvinceID.ToString());
                if (openCityList != null)
                {
                    foreach (City c in openCityList)
                    {
                        // Each name is padded with two non-breaking spaces on each side, so two
                        // open cities A and B render as four spaces between them.
                        sb.AppendFormat("&nbsp;&nbsp;{0}&nbsp;&nbsp;", c.CityName);
                    }
                }
                sb.Append("</td>");
                sb.Append("</tr>");
                sb.Append("</table>");
            }
        }
        // The Literal shows the built string as is; with no open provinces the summary becomes
        // empty.
        ltOpenArea.Text = sb.ToString();
    }
}
