/*
 * Admin page that adds a CanTeachScienceType with the entered name. Page_Load only checks the
 * login and the power. btnAdd_Click rejects a blank or whitespace-only name with an alert back to
 * this page. Otherwise it saves a new entity with the trimmed name and redirects to the index
 * page.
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

public class Lanletia_CanTeachScienceType_Add : System.Web.UI.Page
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
    }
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty(txtTypeName.Text.Trim()))
        {
            Utility.Jscript.AlertAndRedirect("可教授科目类别不能为空！", "CanTeachScienceType_Add.aspx");
            // Response.End stops the handler here, so no entity with an empty name is saved.
            Response.End();
        }

        CanTeachScienceType CanTeachScienceTypeinfo = new CanTeachScienceType();
        CanTeachScienceTypeinfo.TypeName = txtTypeName.Text.Trim();
        PersistenceService.Instance().Save(CanTeachScienceTypeinfo);
        Utility.Jscript.AlertAndRedirect("添加成功！", "CanTeachScienceType_Index.aspx");
        Response.End();
    }
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        // Cancel reloads this page with an empty box.
        Response.Redirect("CanTeachScienceType_Add.aspx");
        Response.End();
    }
}
