/*
 * Deletes one teachable-subject category, chosen by a numeric id in the query string, for admins
 * who hold the category management power. Unlike a delete by id alone, it loads the entity first
 * with Get and passes the loaded object to Delete. Every branch that finds a record, or that fails
 * the parameter checks, writes an alert that leads back to the category index and then ends the
 * response.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MIROVIA.AF.Persistence;
using MIROVIA.Enums;
using MIROVIA.Services;
using Utility;

public partial class Lanletia_CanTeachScienceType_Del : System.Web.UI.Page
{
    /// <summary>
    /// Deletion runs on the first GET from a page of this site with an id in the query string, not on a postback.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        AdminUtility.CheckAdmin();
        if (!SystemAdminService.CheckAdminPower(AdminPowerType.可教授科目类别管理))
        {
            Response.Redirect("err.htm");
        }
        if (!this.Page.IsPostBack)
        {
            if (Request.QueryString["id"] != null && AdminUtility.IsFromSite())
            {
                if (Utility.Utility.IsNum(Request.QueryString["id"].ToString()))
                {
                    // The id is checked as numeric before int.Parse, so the parse only sees digit
                    // text.
                    DomainModel.Entities.CanTeachScienceType cts = (DomainModel.Entities.CanTeachScienceType)PersistenceService.Instance().Get(typeof(DomainModel.Entities.CanTeachScienceType), int.Parse(Utility.Utility.SqlIn(Request.QueryString["id"].ToString())));
                    // When no record has this id the method returns with no alert and no End, so
                    // the page renders normally and nothing is deleted.
                    if (cts == null)
                        return;

                    PersistenceService.Instance().Delete(cts);
                    Utility.Jscript.AlertAndRedirect("删除成功!", "CanTeachScienceType_Index.aspx");
                    Response.End();
                    return;
                }
                else
                {
                    Utility.Jscript.AlertAndRedirect("参数出错!", "CanTeachScienceType_Index.aspx");
                    Response.End();
                    return;
                }
            }
            else
            {
                // Reached when the id is missing or the request fails the site check.
                Utility.Jscript.AlertAndRedirect("参数出错!", "CanTeachScienceType_Index.aspx");
                Response.End();
                return;

            }
        }
    }
}
