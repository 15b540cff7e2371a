 /*
  * Hands the inactivity message and /login.aspx to Utility.Jscript.LoginOut on every load, with no
  * other processing.
  */
 using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


public class Lanletia_TimeOut : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Utility.Jscript.LoginOut("长时间未操作，请重新登录！", "/login.aspx");
    }
}
