/*
 * Deletes one education-degree record, chosen by a numeric id in the query string, for admins who
 * hold the degree management power. Every branch writes an alert script that leads back to the
 * degree index and then ends the response. A missing id, a request that fails the site check and
 * an id that is not numeric all get the same parameter error.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MIROVIA.AF.Persistence;
using Utility;
using MIROVIA.Enums;
using MIROVIA.Services;

public partial class Lanletia_EducationDegree_Del : System.Web.UI.Page
{
    /// <summary>
    /// Deletion runs on the first GET from a page of this site with an id in the query string, not on a postback.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        AdminUtility.CheckAdmin();
        if (!SystemAdminService.CheckAdminPower(AdminPowerType.学历管理))
        {
            Response.Redirect("err.htm");
        }
        if (!this.Page.IsPostBack)
        {
            // Both conditions must hold; if either fails the request gets the parameter error from
            // the outer else.
            if (Request.QueryString["id"] != null && AdminUtility.IsFromSite())
            {
                if (Utility.Utility.IsNum(Request.QueryString["id"].ToString()))
                {
                    DomainModel.Entities.EducationDegree ed = new DomainModel.Entities.EducationDegree();
                    // Del gets a new, empty entity plus the parsed id; only the id comes from the
                    // request and the record is not loaded first.
                    PersistenceService.Instance().Del<DomainModel.Entities.EducationDegree>(ed, int.Parse(Utility.Utility.SqlIn(Request.QueryString["id"].ToString())));
                    Utility.Jscript.AlertAndRedirect("删除成功!", "EducationDegree_Index.aspx");
                    // Ending the response stops the page from rendering after the alert script.
                    Response.End();
                    return;
                }
                else
                {
                    Utility.Jscript.AlertAndRedirect("参数出错!", "EducationDegree_Index.aspx");
                    Response.End();
                    return;
                }
            }
            else
            {
                Utility.Jscript.AlertAndRedirect("参数出错!", "EducationDegree_Index.aspx");
                Response.End();
                return;

            }
        }
    }
}
