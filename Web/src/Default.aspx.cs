/*
 * Home page code-behind whose only load-time work is letting SEOService apply its SEO settings to
 * this page; the child controls render the rest.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DomainModel.Entities;
using Utility;
using MIROVIA.Services;
namespace Web
{
    public partial class _Default : MIROVIA.PageBase.PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            SEOService.Instance().SetSEO(this.Page);
        }
    }
}
