/*
 * Deletes one teachable-area record, chosen by a numeric id in the query string, for admins who
 * hold the area management power. Every branch writes an alert script that leads back to the area
 * index and then ends the response. A missing id, a request that fails the site check and an id
 * that is not numeric all get the same parameter error.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MIROVIA.AF.Persistence;
using Utility;
using MIROVIA.Enums;
using MIROVIA.Services;

public partial class Lanletia_CanTeachAddress_Del : System.Web.UI.Page
{
    /// <summary>
    /// Deletion runs on the first GET from a page of this site with an id in the query string, not on a postback.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        AdminUtility.CheckAdmin();
        if (!SystemAdminService.CheckAdminPower(AdminPowerType.可授课区域管理))
        {
            Response.Redirect("err.htm");
        }
        if (!this.Page.IsPostBack)
        {
            // Both conditions must hold; if either fails the request gets the same parameter error
            // as a non-numeric id.
            if (Request.QueryString["id"] != null && AdminUtility.IsFromSite())
            {
                if (Utility.Utility.IsNum(Request.QueryString["id"].ToString()))
                {
                    DomainModel.Entities.CanTeachAddress cta = new DomainModel.Entities.CanTeachAddress();
                    // Del gets a new, empty entity together with the parsed id; only the id comes
                    // from the request, and the record is not loaded first.
                    PersistenceService.Instance().Del<DomainModel.Entities.CanTeachAddress>(cta, int.Parse(Utility.Utility.SqlIn(Request.QueryString["id"].ToString())));
                    Utility.Jscript.AlertAndRedirect("删除成功!", "CanTeachAddress_Index.aspx");
                    // Ending the response stops the page from rendering after the alert script.
                    Response.End();
                    return;
                }
                else
                {
                    Utility.Jscript.AlertAndRedirect("参数出错!", "CanTeachAddress_Index.aspx");
                    Response.End();
                    return;
                }
            }
            else
            {
                Utility.Jscript.AlertAndRedirect("参数出错!", "CanTeachAddress_Index.aspx");
                Response.End();
                return;

            }
        }
    }
}
