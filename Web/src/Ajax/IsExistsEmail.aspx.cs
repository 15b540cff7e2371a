/*
 * Answers an AJAX email check with plain text. It writes "OK" only when an Email value is present,
 * is not empty and UserService reports it as not registered. Every other case gets "NO", so the
 * caller cannot tell a missing parameter from an address already in use.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using MIROVIA.Services;

namespace Web.Ajax
{
    /// <summary>
    /// 验证email是否已经注册
    /// </summary>
    public partial class IsExistsEmail : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request["Email"] != null)
            {
                if (!string.IsNullOrEmpty(Request["Email"].ToString()))
                {
                    if (MIROVIA.Services.UserService.Instance().IsExistsEmail(Request["Email"].ToString()))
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
