/*
 * Checks whether a user name is free, writing "OK" only when UserService reports no existing user
 * with that name. A taken name, a missing UserName parameter and an empty one all produce the same
 * "NO", so the caller cannot tell them apart.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MIROVIA.Services;
using DomainModel.Entities;
namespace Web.Ajax
{
    public partial class IsExistsUserName : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request["UserName"] != null)
            {
                if (!string.IsNullOrEmpty(Request["UserName"].ToString()))
                {
                    // The answer is inverted relative to the service call: true (the name exists)
                    // means "NO".
                    if (UserService.Instance().IsExistsUserName(Request["UserName"].ToString()))
                    {
                        Response.Write("NO");
                    }
                    else
                    {
                        Response.Write("OK");
                    }
                }
                else
                {
                    Response.Write("NO");
                }

            }
            else
            {
                Response.Write("NO");
            }
        }
    }
}
