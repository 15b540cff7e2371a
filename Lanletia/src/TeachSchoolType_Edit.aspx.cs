/*
 * Edits one teaching-school category. On first load it checks admin rights, fills the province
 * list, requires a numeric id in the query string, copies that record into the form and keeps the
 * id in ViewState. On submit, btnAdd_Click validates the inputs, loads the record again by the
 * ViewState id and writes the form values back through PersistenceService.Update. The city list is
 * wired to a browser script, so the chosen city is read back from the raw form post.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using DomainModel.Entities;
using MIROVIA.Services;
using MIROVIA.AF.Common;
using MIROVIA.AF.Persistence;
using MIROVIA.Enums;


public class Lanletia_TeachSchoolType_Edit : System.Web.UI.Page
{
    protected HtmlForm form1;
    protected DropDownList ddlProvince;
    protected DropDownList ddlCity;
    protected TextBox txtTeachSchoolTypeName;
    protected TextBox txtOrders;
    protected CheckBox chxIsDel;
    protected Button btnAdd;
    protected Button btnCancel;

    protected void Page_Load(object sender, EventArgs e)
    {
        AdminUtility.CheckAdmin();
        if (!SystemAdminService.CheckAdminPower(AdminPowerType.任职学校类别管理))
        {
            Response.Redirect("err.htm");
        }
        if (!IsPostBack)
        {
            province_bind();
            // The browser-side XmlCityPost handler runs when the province changes; in this page
            // the server only ever adds the saved city to ddlCity.
            ddlProvince.Attributes.Add("onchange", "XmlCityPost(this);");
            if (Request.QueryString["id"] != null)
            {
                if (Utility.Utility.IsNum(Request.QueryString["id"].ToString()))
                {
                    // btnAdd_Click and btnCancel_Click read the id back from ViewState, so it must
                    // be stored here before any postback.
                    ViewState["id"] = Utility.Utility.SqlIn(Request.QueryString["id"].ToString());
                    Bind(int.Parse(Utility.Utility.SqlIn(Request.QueryString["id"].ToString())));
                }
                else
                {
                    Utility.Jscript.AlertAndRedirect("参数出错!", "TeachSchoolType_Index.aspx");
                    Response.End();
                }
            }
            else
            {
                Utility.Jscript.AlertAndRedirect("参数出错!", "TeachSchoolType_Index.aspx");
                Response.End();
            }
        }
    }

    /// <summary>
    /// 绑定数据到文本框
    /// </summary>
    /// <param name="ID"></param>
    private void Bind(int ID)
    {
        DomainModel.Entities.TeachSchoolType info = (DomainModel.Entities.TeachSchoolType)PersistenceService.Instance().Get(typeof(DomainModel.Entities.TeachSchoolType), ID);
        if (info == null)
        {
            Utility.Jscript.AlertAndRedirect("数据不存在!", "TeachSchoolType_Index.aspx");
            // Response.End stops the request here, so the lines below never dereference a null
            // info.
            Response.End();
        }
        txtTeachSchoolTypeName.Text = info.TeachSchoolTypeName.ToString();
        ddlProvince.SelectedValue = info.ProvinceID.ToString();
        // Only the saved city is added, as one item named through AreaService, so SelectedValue
        // can point at it without loading the province's full city list.
        ddlCity.Items.Add(new ListItem(AreaService.Instance().GetCityNameByCityID(info.CityID), info.CityID.ToString()));
        ddlCity.SelectedValue = info.CityID.ToString();
        txtOrders.Text = info.Orders.ToString();

        chxIsDel.Checked = info.IsDel;
    }
    private void province_bind()
    {
        string SQL = "select provinceID,province from Area_province";

        // AppendDataBoundItems keeps any items already declared in the list ahead of the bound
        // provinces instead of replacing them.
        ddlProvince.AppendDataBoundItems = true;
        ddlProvince.DataSource = MIROVIA.Services.AreaService.Instance().GetDataSet(SQL);
        ddlProvince.DataValueField = "provinceID";
        ddlProvince.DataTextField = "province";
        ddlProvince.DataBind();
    }
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty(txtTeachSchoolTypeName.Text.Trim()))
        {
            Utility.Jscript.Alert("学校类型不能为空！");
            return;
        }
        if (ddlProvince.SelectedValue == "0" || string.IsNullOrEmpty(ddlProvince.SelectedValue))
        {
            Utility.Jscript.Alert("请选择可授课区域所在的省份！");
            return;
        }
        if (!Utility.Utility.IsNum(txtOrders.Text.Trim()))
        {
            Utility.Jscript.Alert("排序必须是数字！");
            return;
        }


        // The record is fetched again rather than kept from Bind, so the update applies to the row
        // as it is now; a missing row ends the request with an alert.
        DomainModel.Entities.TeachSchoolType info = (DomainModel.Entities.TeachSchoolType)PersistenceService.Instance().Get(typeof(DomainModel.Entities.TeachSchoolType), int.Parse(ViewState["id"].ToString()));
        if (info == null)
        {
            Utility.Jscript.AlertAndRedirect("数据不存在!", "TeachSchoolType_Index.aspx");
            Response.End();
        }
        info.TeachSchoolTypeName = txtTeachSchoolTypeName.Text.Trim();
        info.ProvinceID = int.Parse(ddlProvince.SelectedValue);
        // The city comes from the posted form field, not from ddlCity.SelectedValue, so a city
        // picked from options the browser script added is still read. If no field is posted the
        // value is 0; a posted 310100 is stored as 310100.
        info.CityID = Request["ddlCity"] == null ? 0 : int.Parse(Request["ddlCity"].ToString());
        info.Orders = int.Parse(txtOrders.Text.Trim());
        info.IsDel = chxIsDel.Checked;
        PersistenceService.Instance().Update(info);

        Utility.Jscript.AlertAndRedirect("修改成功！", "TeachSchoolType_Index.aspx");
        Response.End();

    }
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        // Cancelling reloads the edit page for the same id and discards any unsaved changes.
        Response.Redirect("TeachSchoolType_Edit.aspx?id=" + ViewState["id"].ToString());
        Response.End();
    }
}
