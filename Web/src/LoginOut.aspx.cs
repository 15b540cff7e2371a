/*
 * Logs the user out on any request. It abandons the session, clears the user cookies through
 * UserService, then alerts and redirects to /Default.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MIROVIA.AF.Persistence;
using DomainModel.Entities;
using Utility;
using MIROVIA.Services;

namespace Web
{
    public class LoginOut : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            Session.Abandon();
            UserService.Instance().ClearCookies();
            Jscript.AlertAndRedirect("安全退出！", "/Default.aspx");
        }
    }
}
