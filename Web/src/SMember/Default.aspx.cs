/*
 * Redirects every request for this page to index.aspx.
 */
using System;
using System.Web;
using System.Web.UI;

namespace Web.SMember
{
    public partial class Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Redirect("index.aspx");
        }
    }
}
