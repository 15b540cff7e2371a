/*
 * Deletes one SEO entry chosen by the id query value, then returns to the SEO index page.
 * Page_Load checks the login and the SEO power. On a first request it needs both an id and
 * AdminUtility.IsFromSite() before deleting; anything else gets the parameter-error alert.
 */
using System;
using Utility;
using MIROVIA.Services;
using DomainModel.Entities;

namespace Lanletia
{
    public partial class Seo_Page_Del : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            AdminUtility.CheckAdmin();
            if (!SystemAdminService.CheckAdminPower(MIROVIA.Enums.AdminPowerType.SEO管理))
            {
                Response.Redirect("err.htm");
            }
            if (!Page.IsPostBack)
            {
                if (Request.QueryString["id"] != null && AdminUtility.IsFromSite())
                {
                    // The id must be numeric before int.Parse; any other value, or no value, gets
                    // the same parameter-error redirect.
                    if (Utility.Utility.IsNum(Request.QueryString["id"].ToString()))
                    {
                        // The id text passes through SqlIn before int.Parse and is handed to
                        // SEOService.Del.
                        SEOService.Instance().Del(int.Parse(Utility.Utility.SqlIn(Request.QueryString["id"].ToString())));
                        Jscript.AlertAndRedirect("删除成功!", "Seo_Page_Index.aspx");
                        // Response.End stops processing right after the alert script is written,
                        // so nothing else is rendered.
                        Response.End();
                    }
                    else
                    {
                        Jscript.AlertAndRedirect("参数出错!", "Seo_Page_Index.aspx");
                        Response.End();
                    }
                }
                else
                {
                    Jscript.AlertAndRedirect("参数出错!", "Seo_Page_Index.aspx");
                    Response.End();
                }
            }
        }
    }
}
