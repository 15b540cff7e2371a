/*
 * Renders the header login area on first load. If the user-name cookie is non-empty, it shows the
 * encoded name linked to /login.aspx plus a logout link. Otherwise it shows a login link and a
 * register link that calls the page script Login_ShowRegister.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DomainModel.Entities;
using MIROVIA.Services;
using MIROVIA.AF.Persistence;

namespace Web.Controls
{
    public class Top : System.Web.UI.UserControl
    {
        protected Literal login_default_1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                Bind();
            }
        }

        protected void Bind()
        {
            if (!string.IsNullOrEmpty(UserService.Instance().GetUserNameCookies()))
            {
                login_default_1.Text = "<a href=\"/login.aspx\" title=\"进入我的资深家教\">" + Server.HtmlEncode(UserService.Instance().GetUserNameCookies()) + "</a>&nbsp;[<a href=\"/LoginOut.aspx\" title=\"安全退出\">退出</a>]";
            }
            else
            {
                login_default_1.Text = "欢迎来资深家教！[<a href=\"/login.aspx\" title=\"请登录\">请登录</a>]<a href=\"javascript:Login_ShowRegister()\" title=\"免费注册\">[免费注册]</a>";
            }
        }
    }
}
