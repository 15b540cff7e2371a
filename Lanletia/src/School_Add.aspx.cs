/*
 * Add form for teacher schools. Page_Load checks the admin session and permission and, on the
 * first GET, fills the province list and wires up the client-side city refresh. btnAdd_Click
 * validates the form, builds a new School from the controls, saves it and returns to the index.
 * btnCancel_Click reloads an empty form.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


public partial class Lanletia_School_Add : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        AdminUtility.CheckAdmin();
        if (!MIROVIA.Services.SystemAdminService.CheckAdminPower(MIROVIA.Enums.AdminPowerType.教员学校管理))
        {
            Response.Redirect("err.htm");
        }
        if (!IsPostBack)
        {
            //地区绑定
            province_bind();
            //地区联询
            ddlProvince.Attributes.Add("onchange", "XmlCityPost(this);");

        }
    }
    #region 地区绑定 + private void province_bind()
    /// <summary>
    /// 地区绑定
    /// </summary>
    private void province_bind()
    {
        MIROVIA.Services.AreaService AreaSrv = MIROVIA.Services.AreaService.Instance();
        string Sql = "select provinceID,province from Area_province";
        DataSet DS = AreaSrv.GetDataSet(Sql);
        // Keeps items already in the list, such as an entry with value "0", ahead of the bound
        // provinces.
        ddlProvince.AppendDataBoundItems = true;
        ddlProvince.DataSource = DS;
        ddlProvince.DataValueField = "provinceID";
        ddlProvince.DataTextField = "province";
        ddlProvince.DataBind();
    }
    #endregion

    #region 添加 + protected void btnAdd_Click(object sender, EventArgs e)
    /// <summary>
    /// 添加
    /// </summary>
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty(txtSchoolName.Text.Trim()))
        {
            Utility.Jscript.AlertAndRedirect("学校不能为空！", "School_Add.aspx");
            Response.End();
        }
        // A value of "0" counts as no province chosen, the same as an empty value.
        if (ddlProvince.SelectedValue == "0" || string.IsNullOrEmpty(ddlProvince.SelectedValue))
        {
            Utility.Jscript.AlertAndRedirect("请选择学校所在的省份！", "School_Add.aspx");
            Response.End();
        }
        if (!Utility.Utility.IsNum(txtColumns.Text.Trim()))
        {
            Utility.Jscript.AlertAndRedirect("级别必须是数字！", "School_Add.aspx");
            Response.End();
        }
        if (!Utility.Utility.IsNum(txtOrders.Text.Trim()))
        {
            Utility.Jscript.AlertAndRedirect("排序必须是数字！", "School_Add.aspx");
            Response.End();
        }
        // This is reached only after all four checks pass, because each failure ends the request
        // with Response.End. The int.Parse calls below can therefore rely on numeric text.
        DomainModel.Entities.School m4School = new DomainModel.Entities.School();
        m4School.SchoolName = txtSchoolName.Text.Trim();
        m4School.ProvinceID = int.Parse(ddlProvince.SelectedValue);
        // The city comes from the raw form field because its options were built on the client. If
        // the field is absent, CityID is stored as 0.
        m4School.CityID = Request["ddlCity"] == null ? 0 : int.Parse(Request["ddlCity"].ToString());
        m4School.Columns = int.Parse(txtColumns.Text.Trim());
        m4School.Orders = int.Parse(txtOrders.Text.Trim());
        m4School.IsDel = chxIsDel.Checked;
        MIROVIA.AF.Persistence.PersistenceService.Instance().Save(m4School);
        Utility.Jscript.AlertAndRedirect("添加成功！","School_Index.aspx");
        Response.End();
    }
    #endregion

    #region 取消 + protected void btnCancel_Click(object sender, EventArgs e)
    /// <summary>
    /// 取消
    /// </summary>
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("School_Add.aspx");
        Response.End();
    }
    #endregion
}
