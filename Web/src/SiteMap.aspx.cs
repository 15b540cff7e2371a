/*
 * Backs the site map page; on every load, postback or not, its only server-side work is having
 * SEOService apply SEO settings to the page.
 */
using System;
using MIROVIA.PageBase;
using MIROVIA.Services;

namespace Web
{
    public class SiteMap : MIROVIA.PageBase.PageBase
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected Web.Controls.Top top;
        protected Web.Controls.Head head;
        protected Web.Controls.bottom Bottom;

        protected void Page_Load(object sender, EventArgs e)
        {
            SEOService.Instance().SetSEO(this.Page);
        }
    }
}
