/*
 * Runs the login page for two member types, T and S, which also log in as "Teacher" and "Student".
 * On first load it takes a return address from the UrlReferrer parameter and keeps it in ViewState
 * only if it resolves to this site's host. CheckLogin then reads that ViewState value: a user who
 * already has a user-ID cookie is redirected into the area for their type, and anyone else has
 * their session and cookies cleared. The login button validates the form, asks the teacher or
 * student service to check the credentials, and maps negative result codes to alerts. Any other
 * result is stored as the user-ID cookie before redirecting.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MIROVIA.Services;

namespace Web
{
    public partial class Login : MIROVIA.PageBase.PageBase
    {
        /// <summary>
        /// Page_Load sets this to "s" only for member type S; every other type, including T, leaves
        /// it as "t".
        /// </summary>
        protected string mtstring = "t";
        protected void Page_Load(object sender, EventArgs e)
        {
            SEOService.Instance().SetSEO(Page);
            if (!Page.IsPostBack)
            {
                // Dashes in the incoming value become ampersands, so "/Member/a.aspx?x=1-y=2" is
                // stored as "/Member/a.aspx?x=1&y=2". A missing parameter becomes an empty string,
                // so later ToString calls on this ViewState entry never see null.
                ViewState["urlReferrer"] = Request["UrlReferrer"] == null ? string.Empty : Request["UrlReferrer"].ToString().Replace("-", "&");
                // The value is resolved against the current URL. A relative path such as
                // "/Member/a.aspx" keeps the current host and is kept. An absolute URL naming
                // another host, or text that cannot be resolved, is replaced with an empty string.
                // This must run before CheckLogin, which redirects to the stored value.
                if (!Uri.TryCreate(Request.Url, ViewState["urlReferrer"].ToString(), out Uri referrer) || referrer.Host != Request.Url.Host) ViewState["urlReferrer"] = string.Empty;
                // For a user who is already logged in, CheckLogin redirects, and Response.Redirect
                // ends the request, so the rest of this block runs only for visitors who are not
                // logged in.
                CheckLogin();

                MIROVIA.Enums.MemberType mt = UserService.Instance().GetCurrentUserMemberType();
                if (mt == MIROVIA.Enums.MemberType.T)
                {
                    mtstring = "t";
                }
                else if (mt == MIROVIA.Enums.MemberType.S)
                {
                    mtstring = "s";
                }
                else
                {
                    mtstring = "t";
                }
                //是否有这存在Cookies
                string _userName = UserService.Instance().GetUserNameCookies();
                if (_userName != null)
                {
                    UserName.Value = _userName;
                }
            }
        }

        /// <summary>
        /// The return address is rewritten to match the user's area: /SMember/ becomes /Member/ for
        /// type T, and the reverse for type S. Without a stored address, the user goes to that
        /// area's default page. A user with no user-ID cookie, or of any other type, falls through
        /// to Clear.
        /// </summary>
        protected void CheckLogin()
        {
            MIROVIA.Enums.MemberType mt = UserService.Instance().GetCurrentUserMemberType();
            if (mt == MIROVIA.Enums.MemberType.T)
            {
                if (!string.IsNullOrEmpty(UserService.Instance().GetUserIDCookies()))
                {
                    if (!string.IsNullOrEmpty(ViewState["urlReferrer"].ToString()))
                    {
                        Response.Redirect(ViewState["urlReferrer"].ToString().Replace("/SMember/", "/Member/"));
                    }
                    else
                    {
                        Response.Redirect("/Member/default.aspx");
                    }
                    return;
                }
            }
            else if (mt == MIROVIA.Enums.MemberType.S)
            {
                if (!string.IsNullOrEmpty(UserService.Instance().GetUserIDCookies()))
                {
                    if (!string.IsNullOrEmpty(ViewState["urlReferrer"].ToString()))
                    {
                        Response.Redirect(ViewState["urlReferrer"].ToString().Replace("/Member/", "/SMember/"));
                    }
                    else
                    {
                        Response.Redirect("/SMember/default.aspx");
                    }
                    return;
                }
            }
            Clear();
        }

        /// <summary>
        /// Abandons the session and clears the user cookies, so that no leftover login state
        /// survives on the login page.
        /// </summary>
        protected void Clear()
        {
            Session.Abandon();
            UserService.Instance().ClearCookies();
        }



        /// <summary>
        /// The checks run in order (type, user name, password). The first empty field produces its
        /// alert and stops the handler before any credential check.
        /// </summary>
        protected void Button1_ServerClick(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Request["UserType"]))
            {
                Utility.Jscript.Alert("请选择您的身份", Page); return;
            }

            if (string.IsNullOrEmpty(Request["UserName"]))
            {
                Utility.Jscript.Alert("请填写用户名", Page); return;
            }

            if (string.IsNullOrEmpty(Request["UserPassword"]))
            {
                Utility.Jscript.Alert("请填写密码", Page); return;
            }

            string strCheckResult = "-1";

            string strUserName = Request["UserName"].ToString();
            string strUserPassword = Request["UserPassword"].ToString();

            // Only the exact strings "Teacher" and "Student" reach a credential check; any other
            // value gets an error alert.
            if (Request["UserType"].ToString() == "Teacher")
            {
                strCheckResult = TeacherService.Instance().CheckTeacherLogin(strUserName, strUserPassword);
            }
            else if (Request["UserType"].ToString() == "Student")
            {
                StudentService ss = StudentService.Instance();
                strCheckResult = ss.CheckStudentLogin(strUserName, strUserPassword).ToString();
            }
            else
            {
                Utility.Jscript.Alert("系统异常-login-134", Page); return;
            }

            // Codes -1 to -4 are failures with their own alerts. Any other string falls through
            // and is stored as the logged-in user's ID cookie.
            switch (strCheckResult)
            {
                case "-1":
                    Utility.Jscript.Alert("用户不能为空！", Page); return;
                case "-2":
                    Utility.Jscript.Alert("用户密码不能为空！", Page); return;
                case "-3":
                    Utility.Jscript.Alert("用户名或密码出错！请您检查登录身份是否正确。", Page); return;
                case "-4":
                    Utility.Jscript.Alert("系统异常-login-150！", Page); return;
            }

            //插入Cookies

            UserService.Instance().SetUserIDCookies(strCheckResult.ToString());
            // Unlike CheckLogin, this redirect uses the validated return address unchanged,
            // without the /Member/ and /SMember/ rewrite.
            if (!string.IsNullOrEmpty(ViewState["urlReferrer"].ToString()))
            {
                Response.Redirect(ViewState["urlReferrer"].ToString());
                return;
            }
            Response.Redirect("default.aspx");
        }

        /// <summary>
        /// Every value other than "Teacher", including a missing one, sends the visitor to student
        /// registration.
        /// </summary>
        protected void Button2_ServerClick(object sender, EventArgs e)
        {
            if (Request["UserType"] == "Teacher")
            {
                Response.Redirect("Register1.aspx");
            }
            else
            {
                Response.Redirect("/StudentRegister.aspx");
            }
        }
    }
}
