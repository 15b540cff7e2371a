/*
 * Deletes one School chosen by the id query value, then returns to the School index page. It
 * checks the login and the school-management power. On a first request it needs both an id and
 * AdminUtility.IsFromSite(); a missing or non-numeric id gets the parameter-error alert instead.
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


public class Lanletia_School_Del : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        AdminUtility.CheckAdmin();
        if (!SystemAdminService.CheckAdminPower(AdminPowerType.教员学校管理))
        {
            Response.Redirect("err.htm");
        }
        if (!Page.IsPostBack)
        {
            if (Request.QueryString["id"] != null && AdminUtility.IsFromSite())
            {
                if (Utility.Utility.IsNum(Request.QueryString["id"].ToString()))
                {
                    // An empty School is passed to Del together with the id; only the id comes
                    // from the request.
                    School info = new School();
                    PersistenceService.Instance().Del<School>(info, int.Parse(Utility.Utility.SqlIn(Request.QueryString["id"].ToString())));
                    Utility.Jscript.AlertAndRedirect("删除成功!", "School_Index.aspx");
                    // Response.End stops processing right after the alert script is written.
                    Response.End();
                }
                else
                {
                    Utility.Jscript.AlertAndRedirect("参数出错!", "School_Index.aspx");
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
}
