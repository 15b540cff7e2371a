/*
 * Passes the login button to Jscript.SetEnterControl on every load, postbacks included, so the
 * registration is repeated on each request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MIROVIA.Services;
using Utility;


namespace Web.Controls
{
    public partial class Login : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Jscript.SetEnterControl(loginButton);
        }
    }
}
