/*
 * Admin page that renames one CanTeachScienceType chosen by the id query value. On first load the
 * id must be present and numeric, or the user is sent back to the index page. Bind stores the id
 * in ViewState and fills the name box. The save and cancel handlers read that ViewState id on
 * postback, so they depend on Bind having run on the first request.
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
using MIROVIA.AF.Persistence;
using MIROVIA.Enums;

public class Lanletia_CanTeachScienceType_Edit : System.Web.UI.Page
{
    protected HtmlForm form1;
    protected TextBox txtTypeName;
    protected Button btnAdd;
    protected Button btnCancel;

    protected void Page_Load(object sender, EventArgs e)
    {
        AdminUtility.CheckAdmin();
        //验证权限
        if (!SystemAdminService.CheckAdminPower(AdminPowerType.可教授科目类别管理))
        {
            Response.Redirect("err.htm");
        }
        if (!Page.IsPostBack)
        {
            if (Request.QueryString["id"] != null)
            {
                if (Utility.Utility.IsNum(Request.QueryString["id"].ToString()))
                {
                    Bind(int.Parse(Utility.Utility.SqlIn(Request.QueryString["id"].ToString())));
                }
                else
                {
                    Utility.Jscript.AlertAndRedirect("参数出错!", "CanTeachScienceType_Index.aspx");
                    Response.End();
                }
            }
            else
            {
                Utility.Jscript.AlertAndRedirect("参数出错!", "CanTeachScienceType_Index.aspx");
                Response.End();
            }
        }
    }

    private void Bind(int id)
    {
        if (string.IsNullOrEmpty(id.ToString()))
        {
            Utility.Jscript.AlertAndRedirect("参数出错!", "CanTeachScienceType_Index.aspx");
            Response.End();
        }
        // Kept in ViewState so postbacks act on the same record without needing the query string.
        this.ViewState["id"] = id.ToString();
        CanTeachScienceType CanTeachScienceTypeinfo = new CanTeachScienceType();
        CanTeachScienceTypeinfo = PersistenceService.Instance().GetObject<CanTeachScienceType>(id);
        // A missing record leaves the box empty instead of failing.
        if (CanTeachScienceTypeinfo != null)
        {
            txtTypeName.Text = CanTeachScienceTypeinfo.TypeName;
        }
    }
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty(txtTypeName.Text.Trim()))
        {
            Utility.Jscript.AlertAndRedirect("可教授科目类别不能为空！", "CanTeachScienceType_Index.aspx");
            Response.End();
        }
        // The record is reloaded and only TypeName is changed before Update.
        CanTeachScienceType CanTeachScienceTypeinfo = PersistenceService.Instance().GetObject<CanTeachScienceType>(int.Parse(ViewState["id"].ToString()));
        CanTeachScienceTypeinfo.TypeName = txtTypeName.Text.Trim();
        PersistenceService.Instance().Update(CanTeachScienceTypeinfo);
        // After saving, the page reopens on the same id so the new name is shown again.
        Utility.Jscript.AlertAndRedirect("修改成功！", "CanTeachScienceType_Edit.aspx?id=" + ViewState["id"].ToString());
        Response.End();
    }
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("CanTeachScienceType_Edit.aspx?id=" + ViewState["id"].ToString());
        Response.End();
    }
}
