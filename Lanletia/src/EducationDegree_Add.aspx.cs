/*
 * Admin page that adds an EducationDegree with a name, a Columns number and an Orders number.
 * Page_Load checks the login and the degree-management power. btnAdd_Click validates the three
 * boxes in turn, builds the entity and saves it. Every outcome, success or failure, alerts and
 * sends the browser back to this same URL, so the form always comes back empty.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MIROVIA.Services;
using DomainModel.Entities;
using Utility;
using MIROVIA.AF.Persistence;

public partial class Lanletia_EducationDegree_Add : System.Web.UI.Page
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.WebControls.TextBox txtEducationDegreeName;
    protected System.Web.UI.WebControls.TextBox txtColumns;
    protected System.Web.UI.WebControls.TextBox txtOrders;
    protected System.Web.UI.WebControls.Button btnAdd;
    protected System.Web.UI.WebControls.Button btnCancel;

    protected void Page_Load(object sender, EventArgs e)
    {
        AdminUtility.CheckAdmin();
        if (!SystemAdminService.CheckAdminPower(MIROVIA.Enums.AdminPowerType.学历管理))
        {
            Response.Redirect("err.htm");
        }
    }
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        // Each failed check reloads the page through AlertAndRedirect and ends the response, so
        // the int.Parse calls below only run on numeric input.
        if (string.IsNullOrEmpty(txtEducationDegreeName.Text.Trim()))
        {
            Jscript.AlertAndRedirect("学历名称不能为空！", this.Page.Request.Url.ToString());
            Response.End();
        }
        if (!Utility.Utility.IsNum(txtColumns.Text.Trim()))
        {
            Jscript.AlertAndRedirect("级别必须是数字！", this.Page.Request.Url.ToString());
            Response.End();
        }
        if (!Utility.Utility.IsNum(txtOrders.Text.Trim()))
        {
            Jscript.AlertAndRedirect("排序必须是数字！", this.Page.Request.Url.ToString());
            Response.End();
        }
        EducationDegree entity = new EducationDegree();
        entity.EducationDegreeName = txtEducationDegreeName.Text.Trim();
        entity.Columns = int.Parse(txtColumns.Text.Trim());
        entity.Orders = int.Parse(txtOrders.Text.Trim());

        PersistenceService s = PersistenceService.Instance();
        try
        {
            // Save and the success alert share one try, so an exception from either ends in the
            // error alert instead.
            s.Save(entity);
            Jscript.AlertAndRedirect("添加成功！", this.Page.Request.Url.ToString());
            Response.End();
        }
        catch (Exception ex) when (!(ex is System.Threading.ThreadAbortException))
        {
            // The full exception text of a failed save is shown in the alert; Response.End's abort passes by.
            Jscript.AlertAndRedirect(ex.ToString(), this.Page.Request.Url.ToString());
            Response.End();
        }
    }
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        // Cancel reloads the current URL, discarding whatever was typed.
        Response.Redirect(this.Page.Request.Url.ToString());
        Response.End();
    }
}
