/*
 * Adds a school-type record tied to a province and, optionally, a city. On the first request the
 * province drop-down is filled from the Area_province table and given a client-side onchange
 * handler. On submit, the name, province and sort order are checked. The entity is then saved
 * through PersistenceService and the browser is sent to the index page.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MIROVIA.Services;
using DomainModel.Entities;
using MIROVIA.Enums;
using MIROVIA.AF.Persistence;
using Utility;

public partial class Lanletia_TeachSchoolType_Add : System.Web.UI.Page
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.WebControls.DropDownList ddlProvince;
    protected System.Web.UI.WebControls.DropDownList ddlCity;
    protected System.Web.UI.WebControls.TextBox txtTeachSchoolTypeName;
    protected System.Web.UI.WebControls.TextBox txtOrders;
    protected System.Web.UI.WebControls.CheckBox chxIsDel;
    protected System.Web.UI.WebControls.Button btnAdd;
    protected System.Web.UI.WebControls.Button btnCancel;

    protected void Page_Load(object sender, EventArgs e)
    {
        AdminUtility.CheckAdmin();
        if (!SystemAdminService.CheckAdminPower(AdminPowerType.任职学校类别管理))
        {
            Response.Redirect("err.htm");
        }
        if (!IsPostBack)
        {
            // Bound only on first load; view state keeps the list items across postbacks.
            province_bind();
            ddlProvince.Attributes.Add("onchange", "XmlCityPost(this);");
        }
    }
    private void province_bind()
    {
        AreaService aService = AreaService.Instance();
        string sql = "select provinceID,province from Area_province";
        System.Data.DataSet ds = aService.GetDataSet(sql);
        // Keeps any items declared in markup, such as a placeholder, ahead of the bound provinces.
        ddlProvince.AppendDataBoundItems = true;
        ddlProvince.DataSource = ds;
        ddlProvince.DataValueField = "provinceID";
        ddlProvince.DataTextField = "province";
        ddlProvince.DataBind();
    }
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty(txtTeachSchoolTypeName.Text.Trim()))
        {
            Jscript.Alert("学校类型不能为空！");
            return;
        }
        // A value of "0" is treated the same as no province chosen.
        if (ddlProvince.SelectedValue == "0" || string.IsNullOrEmpty(ddlProvince.SelectedValue))
        {
            Jscript.Alert("请选择可授课区域所在的省份！");
            return;
        }
        // Checking IsNum first guards the int.Parse of the sort order below.
        if (!Utility.Utility.IsNum(txtOrders.Text.Trim()))
        {
            Jscript.Alert("排序必须是数字！");
            return;
        }
        DomainModel.Entities.TeachSchoolType entity = new DomainModel.Entities.TeachSchoolType();
        entity.TeachSchoolTypeName = txtTeachSchoolTypeName.Text.Trim();
        entity.ProvinceID = int.Parse(ddlProvince.SelectedValue);
        // The city is read from the raw posted ddlCity value, not from the control's
        // SelectedValue; if none is posted, city 0 is stored.
        entity.CityID = Request["ddlCity"]==null?0:int.Parse(Request["ddlCity"].ToString());
        entity.Orders = int.Parse(txtOrders.Text.Trim());
        entity.IsDel = chxIsDel.Checked;
        
        PersistenceService.Instance().Save(entity);
        Jscript.AlertAndRedirect("添加成功！", "TeachSchoolType_Index.aspx");
        Response.End();
    }
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        // Cancel reloads this add page, which clears the form.
        Response.Redirect("TeachSchoolType_Add.aspx");
        Response.End();
    }
}
