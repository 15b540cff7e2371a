/*
 * Diagnostic page that writes the news count from NewsService into the response as plain text,
 * with no session or permission check.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


namespace Lanletia
{
    public partial class test : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            int i = MIROVIA.Services.NewsService.Instance().GetNewsCount();




            Response.Write(i.ToString());

        }
    }
}
