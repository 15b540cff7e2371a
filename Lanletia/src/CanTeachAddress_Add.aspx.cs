/*
 * Admin page that creates one teaching-area record. After the admin check and a power check, the
 * first load fills the province list from Area_province and attaches a client-side script that
 * reacts to province changes. On Add, the page validates the name, the province and two numeric
 * fields, saves a new CanTeachAddress through PersistenceService, and redirects to the index. Each
 * failed check alerts and sends the user back to a blank form.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DomainModel.Entities;
using Utility;
using MIROVIA.Services;
using MIROVIA.AF.Persistence;
using MIROVIA.Enums;

public partial class Lanletia_CanTeachAddress_Add : System.Web.UI.Page
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.WebControls.DropDownList ddlProvince;
    protected System.Web.UI.WebControls.DropDownList ddlCity;
    protected System.Web.UI.WebControls.TextBox txtCanTeachAddressName;
    protected System.Web.UI.WebControls.TextBox txtColumns;
    protected System.Web.UI.WebControls.TextBox txtOrders;
    protected System.Web.UI.WebControls.CheckBox chxIsDel;
    protected System.Web.UI.WebControls.Button btnAdd;
    protected System.Web.UI.WebControls.Button btnCancel;

    protected void Page_Load(object sender, EventArgs e)
    {
        AdminUtility.CheckAdmin();  
        if (!SystemAdminService.CheckAdminPower(AdminPowerType.可授课区域管理)) { Response.Redirect("err.htm"); }

        if (!this.IsPostBack)
        {
            province_bind();
            // XmlCityPost is browser script, so the city choice reaches the server as the raw form
            // field "ddlCity", not through ddlCity.SelectedValue; btnAdd_Click reads it from
            // Request.
            ddlProvince.Attributes.Add("onchange", "XmlCityPost(this);");
        }
    }

    //绑定省份
    private void province_bind()
    {
        AreaService province = AreaService.Instance();
        string pro_str = "select provinceID,province from Area_province";
        System.Data.DataSet dataSet = province.GetDataSet(pro_str);
        // Keeps any items declared in the markup ahead of the bound provinces; btnAdd_Click treats
        // a selected value of "0" or an empty value as no province chosen.
        ddlProvince.AppendDataBoundItems = true;
        ddlProvince.DataSource = dataSet;
        ddlProvince.DataValueField = "provinceID";
        ddlProvince.DataTextField = "province";
        ddlProvince.DataBind();
    }
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty(txtCanTeachAddressName.Text.Trim()))
        {
            Utility.Jscript.AlertAndRedirect("可授课区域不能为空！", "CanTeachAddress_Add.aspx");
            // Ending the response here skips the remaining checks and the save; every failed check
            // below follows the same alert, redirect and end pattern.
            Response.End();
        }
        if (ddlProvince.SelectedValue == "0" || string.IsNullOrEmpty(ddlProvince.SelectedValue))
        {
            Utility.Jscript.AlertAndRedirect("请选择可授课区域所在的省份！", "CanTeachAddress_Add.aspx");
            Response.End();
        }
        // Columns and Orders are checked with IsNum here so that the int.Parse calls further down
        // receive digit strings.
        if (!Utility.Utility.IsNum(txtColumns.Text.Trim()))
        {
            Utility.Jscript.AlertAndRedirect("级别必须是数字！", "CanTeachAddress_Add.aspx");
            Response.End();
        }
        if (!Utility.Utility.IsNum(txtOrders.Text.Trim()))
        {
            Utility.Jscript.AlertAndRedirect("排序必须是数字！", "CanTeachAddress_Add.aspx");
            Response.End();
        }
        CanTeachAddress _m = new CanTeachAddress();
        _m.CanTeachAddressName = txtCanTeachAddressName.Text.Trim();
        _m.ProvinceID = int.Parse(ddlProvince.SelectedValue);
        // When the posted form has no ddlCity field, CityID is 0; a present value goes straight to
        // int.Parse without passing any of the checks above.
        _m.CityID = Request["ddlCity"] == null ? 0 : int.Parse(Request["ddlCity"].ToString());
        _m.Columns = int.Parse(txtColumns.Text.Trim());
        _m.Orders = int.Parse(txtOrders.Text.Trim());
        _m.IsDel = chxIsDel.Checked;
        // Save runs only when every check passed, and the success alert then sends the user to the
        // list page rather than back to the form.
        PersistenceService.Instance().Save(_m);
        Utility.Jscript.AlertAndRedirect("添加成功！", "CanTeachAddress_Index.aspx");
        Response.End();
    }
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        // Cancel reloads the add page, which discards everything typed into it.
        Response.Redirect("CanTeachAddress_Add.aspx");
        Response.End();
    }
}
