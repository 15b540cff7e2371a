/*
 * Logs an admin out by clearing the admin and power session keys and abandoning the session, then
 * hands a message and the login path to Jscript.LoginOut.
 */
using HT.DNTRequest;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;



public partial class Lanletia_loginout : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Abandon only takes effect once the request ends, so the keys are set to null first to
        // make them empty for the rest of this request.
        System.Web.HttpContext.Current.Session["SystemAdmin"] = null;
        System.Web.HttpContext.Current.Session["power"] = null;
        System.Web.HttpContext.Current.Session.Abandon();
        Utility.Jscript.LoginOut("安全退出！", "/login.aspx");
     }

}
