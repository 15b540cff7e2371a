/*
 * Applies SEO settings and, when a From query value is present, copies it unchanged into
 * urlReferrer for the page markup to use.
 */
namespace Web
{
    using MIROVIA.Services;
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class StudentCommitOrdersMessages : Page
    {
        protected HtmlForm form1;
        protected HtmlHead Head1;
        protected string urlReferrer = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            SEOService.Instance().SetSEO(this.Page);
            if (Request.QueryString["From"] != null)
            {
                this.urlReferrer = Request.QueryString["From"].ToString();
            }
        }
    }
}
