/*
 * Edit form for one teacher school. The first GET validates the id query value, then Bind fills
 * the provinces, loads the School, copies its fields into the controls and keeps the id in
 * ViewState. On postback, btnAdd_Click validates the form, reloads the School by that stored id,
 * overwrites its fields and calls Update. Cancel reloads the page for the same id. Both buttons
 * rely on the id Bind saved, so Bind must run on the first request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


public partial class Lanletia_School_Edit : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        AdminUtility.CheckAdmin();
        // Response.Redirect ends the request by default, so nothing below runs for an admin
        // without this permission.
        if (!MIROVIA.Services.SystemAdminService.CheckAdminPower(MIROVIA.Enums.AdminPowerType.教员学校管理))
        {
            Response.Redirect("err.htm");
        }
        if (!this.Page.IsPostBack)
        {
            //绑定
            if (Request.QueryString["id"] != null)
            {
                // The numeric check comes before int.Parse. A missing or non-numeric id goes back
                // to the index with an error, and Response.End stops the page.
                if (Utility.Utility.IsNum(Request.QueryString["id"].ToString()))
                {
                    Bind(int.Parse(Utility.Utility.SqlIn(Request.QueryString["id"].ToString())));
                }
                else
                {
                    Utility.Jscript.AlertAndRedirect("参数出错!","School_Index.aspx");
                    Response.End();
                }
            }
            else
            {
                Utility.Jscript.AlertAndRedirect("参数出错!", "School_Index.aspx");
                Response.End();
            }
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
        // Bound rows are appended after any items already in the list, rather than replacing them.
        ddlProvince.AppendDataBoundItems = true;
        ddlProvince.DataSource = DS;
        ddlProvince.DataValueField = "provinceID";
        ddlProvince.DataTextField = "province";
        ddlProvince.DataBind();
    }
    #endregion

    #region 绑定 + private void Bind(int id)
    /// <summary>
    /// 绑定
    /// </summary>
    private void Bind(int id)
    {
        province_bind();//地区绑定
        // XmlCityPost rebuilds the city options in the browser, which is why the save handler
        // reads the city from the raw form post.
        ddlProvince.Attributes.Add("onchange", "XmlCityPost(this);");//地区联动

        MIROVIA.AF.Persistence.PersistenceService persistence = MIROVIA.AF.Persistence.PersistenceService.Instance();
        if (string.IsNullOrEmpty(id.ToString()))
        {
            Utility.Jscript.AlertAndRedirect("参数出错!", "School_Index.aspx");
            Response.End();
        }
        // This is the only place the record id is kept across postbacks. Both button handlers
        // parse it back from ViewState.
        this.ViewState["id"] = id.ToString();

        DomainModel.Entities.School m4School = new DomainModel.Entities.School();
        m4School = persistence.GetObject<DomainModel.Entities.School>(id);
        if (m4School != null)
        {
            txtSchoolName.Text = m4School.SchoolName;
            ddlProvince.SelectedValue = m4School.ProvinceID.ToString();
            // The stored city is the only option added on the server, so it shows as selected
            // until the user changes the province.
            ddlCity.Items.Add(new ListItem(MIROVIA.Services.AreaService.Instance().GetCityNameByCityID(m4School.CityID), m4School.CityID.ToString()));
            ddlCity.SelectedValue = m4School.CityID.ToString();
            txtColumns.Text = m4School.Columns.ToString();
            txtOrders.Text = m4School.Orders.ToString();
            chxIsDel.Checked = m4School.IsDel;
        }
    }
    #endregion

    #region 修改 + protected void btnAdd_Click(object sender, EventArgs e)
    /// <summary>
    /// 修改
    /// </summary>
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        MIROVIA.AF.Persistence.PersistenceService persistence = MIROVIA.AF.Persistence.PersistenceService.Instance();
        if (string.IsNullOrEmpty(txtSchoolName.Text.Trim()))
        {
            Utility.Jscript.AlertAndRedirect("学校不能为空！","School_Add.aspx");
            Response.End();
        }
        // An empty value or "0" means no province was picked.
        if (ddlProvince.SelectedValue == "0" || string.IsNullOrEmpty(ddlProvince.SelectedValue))
        {
            Utility.Jscript.AlertAndRedirect("请选择学校所在的省份！", "School_Add.aspx");
            Response.End();
        }
        if (!Utility.Utility.IsNum(txtColumns.Text.Trim()))
        {
            Utility.Jscript.AlertAndRedirect("级别必须是数字！","School_Add.aspx");
            Response.End();
        }
        if (!Utility.Utility.IsNum(txtOrders.Text.Trim()))
        {
            Utility.Jscript.AlertAndRedirect("排序必须是数字！","School_Add.aspx");
            Response.End();
        }
        // All failed checks above end the request with Response.End. The record is reloaded and
        // parsed only when the name is non-empty, a province is chosen, and Columns and Orders are
        // numeric.
        DomainModel.Entities.School m4School = persistence.GetObject<DomainModel.Entities.School>(int.Parse(this.ViewState["id"].ToString()));
        m4School.SchoolName = txtSchoolName.Text.Trim();
        m4School.ProvinceID = int.Parse(ddlProvince.SelectedValue);
        // The posted ddlCity value is used because client script may have replaced the options. If
        // the field is not posted, the city is 0.
        m4School.CityID = Request["ddlCity"] == null ? 0 : int.Parse(Request["ddlCity"].ToString());
        m4School.Columns = int.Parse(txtColumns.Text.Trim());
        m4School.Orders = int.Parse(txtOrders.Text.Trim());
        m4School.IsDel = chxIsDel.Checked;
        persistence.Update(m4School);
        Utility.Jscript.AlertAndRedirect("修改成功！", "School_Index.aspx"); 
        Response.End();
    }

    #endregion

    #region 取消 + protected void btnCancel_Click(object sender, EventArgs e)
    /// <summary>
    /// 取消
    /// </summary>
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        // Reloading with the same id discards unsaved changes, and Bind refills the form from the
        // database.
        Response.Redirect("School_Edit.aspx?id=" + this.ViewState["id"].ToString());
        Response.End();
    }
    #endregion
}
