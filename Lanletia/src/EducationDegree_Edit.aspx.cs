/*
 * Edits one education-degree record for an admin holding the 学历管理 power. On the first GET the page
 * checks the id query parameter, loads the record through PersistenceService and fills three text
 * boxes. The id is kept in ViewState, so later postbacks don't need the query string. Saving
 * re-reads the record by that id, requires a non-blank name and numeric level and order values,
 * copies the trimmed values in and calls Update. Every failure path shows an alert, redirects and
 * ends the response.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MIROVIA.Services;
using MIROVIA.AF.Persistence;
using DomainModel.Entities;
using MIROVIA.Enums;
using Utility;
public partial class Lanletia_EducationDegree_Edit : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        AdminUtility.CheckAdmin();
        if (!SystemAdminService.CheckAdminPower(MIROVIA.Enums.AdminPowerType.学历管理))
        {
            // Response.Redirect with a single argument ends the response, so a user without the
            // power never reaches the binding code below.
            Response.Redirect("err.htm");
        }
        // Binding only on the first request stops a postback from overwriting the typed values
        // before btnAdd_Click reads them.
        if (!Page.IsPostBack)
        {
            if (Request.QueryString["id"] != null)
            {
                if (Utility.Utility.IsNum(Request.QueryString["id"].ToString()))
                {
                    // Bind gets the id only after IsNum accepts it. A non-numeric id gets the same
                    // alert as a missing one.
                    Bind(int.Parse(Utility.Utility.SqlIn(Request.QueryString["id"].ToString())));
                }
                else
                {
                    Jscript.AlertAndRedirect("参数出错!", "EducationDegree_Index.aspx");
                    Response.End();
                }
            }
            else
            {
                Jscript.AlertAndRedirect("参数出错!", "EducationDegree_Index.aspx");
                Response.End();
            }
        }
    }
    /// <summary>
    /// The id is already an int here, so the empty-string check below can never be true.
    /// </summary>
    private void Bind(int id)
    {
        PersistenceService per = PersistenceService.Instance();

        if (string.IsNullOrEmpty(id.ToString()))
        {
            Jscript.AlertAndRedirect("参数出错!", "EducationDegree_Index.aspx");
            Response.End();
        }
        ViewState["id"] = id.ToString();

        // When no record matches, the boxes stay empty, though the id is already in ViewState.
        EducationDegree ed = per.GetObject<EducationDegree>(id);

        if (ed != null)
        {
            txtEducationDegreeName.Text = ed.EducationDegreeName;
            txtColumns.Text = ed.Columns.ToString();
            txtOrders.Text = ed.Orders.ToString();

        }

    }

    protected void btnAdd_Click(object sender, EventArgs e)
    {
        PersistenceService per = PersistenceService.Instance();
        if (string.IsNullOrEmpty(txtEducationDegreeName.Text.Trim()))
        {
            // Each failed check sends the user back to this same URL with an alert, so the form
            // goes back to its stored values and the user's edits are lost.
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
        // The id comes from the value Bind stored. Each failed check above ends the response, so
        // the int.Parse calls below only see text that IsNum accepted.
        EducationDegree ed = per.GetObject<EducationDegree>(int.Parse(ViewState["id"].ToString()));

        ed.EducationDegreeName = this.txtEducationDegreeName.Text.Trim();
        ed.Columns = int.Parse(this.txtColumns.Text.Trim());
        ed.Orders = int.Parse(this.txtOrders.Text.Trim());

        per.Update(ed);

        // Unlike the other edit pages, a successful save comes back to this edit page, not to the
        // list.
        Jscript.AlertAndRedirect("修改成功！", "EducationDegree_Edit.aspx?id=" + ViewState["id"].ToString());
        Response.End();
    }
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        // Going back through a GET makes Page_Load rebind from storage, which throws away the
        // unsaved edits.
        Response.Redirect("EducationDegree_Edit.aspx?id=" + ViewState["id"].ToString());
        Response.End();
    }
}
