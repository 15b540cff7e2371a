/*
 * On every load, including postbacks, clears cookies through CheckCookieService, empties the whole
 * DataCache, then writes a fixed confirmation text to the response.
 */
namespace Web
{
    using MIROVIA.AF.Cache;
    using MIROVIA.Services;
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;

    public class ClearCookies : Page
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            CheckCookieService.Instance().ClearCookies();
            DataCache.Instance().RemoveALL();
            base.Response.Write("清除成功！");
        }
    }
}
