/*
 * Handles the admin login form. Every load first clears any admin session, so visiting the page
 * also logs the admin out. When the posted flag is admin_login, it checks the captcha against
 * Session["VNum"], requires a user name and a password, hashes the password and asks
 * SystemAdminService to verify it. On success the admin entity and its power go into the session
 * and the browser goes to main.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using DomainModel.Entities;
using MIROVIA.Services;
using Utility;
using HT.DNTRequest;

public class Lanletia_Login : System.Web.UI.Page
{
    protected HtmlForm admininfo;
    protected TextBox txtValidCode;
    protected System.Web.UI.WebControls.Image imgValidCode;
    protected RequiredFieldValidator rfvValidCode;

    /// <summary>
    /// These are filled from the form only during a login post; a new page instance is made for
    /// each request, so they hold nothing between requests.
    /// </summary>
    private string admin_user = string.Empty;
    private string admin_pass = string.Empty;
    private string UserPwd = string.Empty;
    /// <summary>
    /// 页面加载，判断并处理。防止不合法登录
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        //退出
        if (Session["SystemAdmin"] != null)
        {
            Session["SystemAdmin"] = null;
            Session["power"] = null;
        }

        if (DNTRequest.GetFormString("flag") == "admin_login")
        {
            string url = "login.aspx";
            // With no image loaded the session holds no code, and no typed code matches.
            if (Session["VNum"] == null || txtValidCode.Text.Trim() != Session["VNum"].ToString())
            {
                Jscript.AlertAndRedirect("所填写的验证码与所给的不符", url);
                // Each failed check alerts and calls Response.End, so the later checks and the
                // login never run.
                Response.End();
            }
            if (string.IsNullOrEmpty(DNTRequest.GetFormString("admin_user")))
            {
                Jscript.AlertAndRedirect("请输入用户名", url);
                Response.End();
            }
            else
            {
                admin_user = DNTRequest.GetFormString("admin_user");
            }
            if (string.IsNullOrEmpty(DNTRequest.GetFormString("admin_pass")))
            {
                Jscript.AlertAndRedirect("请输入密码", url);
                Response.End();
            }
            else
            {
                admin_pass = DNTRequest.GetFormString("admin_pass");
            }
            // Login receives only this MD5 hex digest, never the plain password.
            UserPwd = FormsAuthentication.HashPasswordForStoringInConfigFile(admin_pass, "MD5");

            SystemAdminService sysAdminService = SystemAdminService.Instance();
            bool loggedIn = sysAdminService.Login(admin_user, UserPwd);

            if (!loggedIn)
            {
                Jscript.AlertAndRedirect("用户名或密码出错，请重新登录！", url);
                Response.End();
            }
            else
            {
                DomainModel.Entities.SystemAdmin sysAdmin = new DomainModel.Entities.SystemAdmin();
                // Login has already succeeded, so the lookup is taken to return at least one row,
                // and the first match becomes the session admin.
                sysAdmin = (DomainModel.Entities.SystemAdmin)sysAdminService.GetModelByUserName(admin_user)[0];
                Session["SystemAdmin"] = sysAdmin;
                Session["power"] = sysAdmin.Power;
                Response.Redirect("main.aspx");
            }
        }
    }

}
