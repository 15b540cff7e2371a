/*
 * Deletes the Standing record named by the id query string, then alerts and sends the browser back
 * to Standing_Index.aspx. The delete runs only on the first request, after the admin and power
 * checks, and only when the id is present, numeric and AdminUtility.IsFromSite() passes. Every
 * other case shows a parameter-error alert instead.
 */
using System;
using MIROVIA.Enums;
using MIROVIA.Services;
using DomainModel.Entities;
using Utility;
using MIROVIA.AF.Persistence;

public partial class Lanletia_Standing_Del : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        AdminUtility.CheckAdmin();
        if (!SystemAdminService.CheckAdminPower(AdminPowerType.教员身份管理))
        {
            Response.Redirect("err.htm");
        }
        if (!this.Page.IsPostBack)
        {
            if (Request.QueryString["id"] != null && AdminUtility.IsFromSite())
            {
                if (Utility.Utility.IsNum(Request.QueryString["id"].ToString()))
                {
                    Standing standing = new Standing();
                    // Del gets a new, empty Standing along with the id, which has passed through
                    // SqlIn and then int.Parse.
                    PersistenceService.Instance().Del<Standing>(standing, int.Parse(Utility.Utility.SqlIn(Request.QueryString["id"].ToString())));
                    Utility.Jscript.AlertAndRedirect("删除成功!", "Standing_Index.aspx");
                    // Ending the response stops the page so that only the alert-and-redirect
                    // script is sent.
                    Response.End();
                }
                else
                {
                    Utility.Jscript.AlertAndRedirect("参数出错!", "Standing_Index.aspx");
                    Response.End();
                }
            }
            else
            {
                Utility.Jscript.AlertAndRedirect("参数出错!", "Standing_Index.aspx");
                Response.End();
            }
        }
    }
}
