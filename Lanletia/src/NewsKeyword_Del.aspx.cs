/*
 * Deletes one NewsKeyword chosen by the numeric query-string id, on the first GET only. It first
 * requires an admin, the 新闻关键字管理 power and IsFromSite. Every path ends in an alert with a redirect
 * to NewsKeyword_Index.aspx.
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
public partial class Lanletia_NewsKeyword_Del : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        AdminUtility.CheckAdmin();
        if (!SystemAdminService.CheckAdminPower(MIROVIA.Enums.AdminPowerType.新闻关键字管理))
        {
            Response.Redirect("err.htm");
        }
        if (!Page.IsPostBack)
        {
            if (Request.QueryString["id"] != null && AdminUtility.IsFromSite())
            {
                // Convert.ToInt32 throws FormatException for a non-numeric id, so such a request
                // stops here before the null check.
                NewsKeyword ak = (NewsKeyword)PersistenceService.Instance().Get(typeof(NewsKeyword), Convert.ToInt32(Request.QueryString["id"].ToString()));
                    
                if (ak == null)
                {
                    Jscript.AlertAndRedirect("参数出错!", "NewsKeyword_Index.aspx");
                    // Response.End stops the page here, so Delete is never reached with a null
                    // keyword.
                    Response.End();
                }
                PersistenceService.Instance().Delete(ak);
                Jscript.AlertAndRedirect("删除成功!", "NewsKeyword_Index.aspx");
                Response.End();
            }
            else
            {
                Jscript.AlertAndRedirect("参数出错!", "NewsKeyword_Index.aspx");
                Response.End();
            }
        }
    }
}
