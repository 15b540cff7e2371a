/*
 * Applies SEO settings to the page on every request and does nothing else; all content comes from
 * the markup and the top, head and bottom controls.
 */
namespace Web
{
    using MIROVIA.Services;
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class zifei : Page
    {
        protected HtmlForm form1;
        protected Controls.Top top;
        protected Controls.Head head;
        protected Controls.bottom Bottom;

        protected void Page_Load(object sender, EventArgs e)
        {
            SEOService.Instance().SetSEO(this.Page);
        }
    }
}
