/*
 * The code-behind for the message add page only checks the message-management permission. Without
 * it, Response.Redirect sends the user to err.htm and ends the request.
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
    public partial class Message_Add : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!MIROVIA.Services.SystemAdminService.CheckAdminPower(MIROVIA.Enums.AdminPowerType.站内信管理))
            {
                Response.Redirect("err.htm");
            }
        }
    }
}
