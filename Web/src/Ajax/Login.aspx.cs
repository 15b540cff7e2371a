/*
 * Answers the site's Ajax login box with plain text. A request with CheckLogin=1 writes the
 * signed-in user's line. A form post with UserName and LoginPassword tries a login and writes that
 * line or an error message. MemberType picks the path: empty or unknown runs check (teacher, then
 * student), "T" runs checkT and "S" runs checkS. A successful student or combined login stores the
 * user ID through UserService cookies, and GetUserName turns an ID into "name|登录成功|Student|count"
 * or the Teacher form.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MIROVIA.Services;
using MIROVIA.AF.Persistence;
using DomainModel.Entities;
using HT.DNTRequest;
namespace Web.Ajax
{
    public partial class Login : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {

            // All work is done only when the request is not a postback of this page.
            if (!Page.IsPostBack)
            {
                if (Request.QueryString["CheckLogin"] != null)
                {
                    if ("1".Equals(Request.QueryString["CheckLogin"].ToString()))
                    {
                        // With no user ID cookie, nothing is written and the body stays empty,
                        // which is how a signed-out state reads to the caller.
                        if (!string.IsNullOrEmpty(UserService.Instance().GetUserIDCookies()))
                        {                            
                            this.Response.Write(GetUserName(UserService.Instance().GetUserIDCookies()));                            
                        }
                    }
                }
                else if (Request.Form["UserName"] != null && Request.Form["LoginPassword"] != null)
                {
                    string mtype = Utility.Utility.SqlIn(DNTRequest.GetFormString("MemberType"));
                    // The name is URL-decoded with the GB2312 code page. All three values then
                    // pass through Utility.Utility.SqlIn before use.
                    string UserName = Utility.Utility.SqlIn(HttpUtility.UrlDecode(DNTRequest.GetFormString("UserName"), System.Text.Encoding.GetEncoding("GB2312")));
                    string LoginPassword = Utility.Utility.SqlIn(DNTRequest.GetFormString("LoginPassword"));
                    if (string.IsNullOrEmpty(mtype))
                    {
                        this.check(UserName, LoginPassword);
                    }
                    else if (mtype == "T")
                    {
                        this.checkT(UserName, LoginPassword);
                    }
                    else if (mtype == "S")
                    {
                        this.checkS(UserName, LoginPassword);
                    }
                    else {
                        check(UserName, LoginPassword);
                    }
                }
            }
        }


        protected void check(string UserName, string LoginPassword)
        {
            // The code reads a non-numeric reply as a teacher ID and a numeric reply as a status
            // code.
            string user = TeacherService.Instance().CheckTeacherLogin(UserName, LoginPassword);
            int returnTValue;

            // A non-numeric reply means the teacher login worked; its ID goes into the cookie and
            // the user line is the whole response.
            if (int.TryParse(user, out returnTValue) == false)
            {
                UserService.Instance().SetUserIDCookies(user.ToString());
                this.Response.Write(this.GetUserName(user));                
                return;
            }
            else
            {
                int returnSValue = 0;
                StudentService ss = StudentService.Instance();
                string userS = ss.CheckStudentLogin(UserName, LoginPassword);
                ss = null;
                // A positive number from the student check is the student's ID.
                if (!string.IsNullOrEmpty(userS) && (int.Parse(userS) > 0))
                {
                    UserService.Instance().SetUserIDCookies(userS.ToString());
                    this.Response.Write(this.GetUserName(userS));
                    // Response.End stops the request here, so no error text can follow the user
                    // line.
                    Response.End();                    
                }

                // An empty or non-numeric userS parses to 0, which matches no error case, so
                // nothing further is written.
                int.TryParse(userS, out returnSValue);

                // An error is written only when both checks return negative codes, and the text is
                // chosen from the teacher code. For example, -3 from both gives the long
                // wrong-password message, which is why callers compare only its start.
                if (returnSValue < 0 && returnTValue < 0)
                {
                    switch (returnTValue)
                    {
                        case (-1):
                            Response.Write("用户不能为空");
                            break;
                        case (-2):
                            Response.Write("用户密码不能为空");
                            break;
                        case (-3):
                            Response.Write("用户名或密码出错！请您检查登录身份是否正确。");
                            break;
                        case (-4):
                            Response.Write("系统异常-ajax-login_aspx_115");
                            break;
                        default:
                            Response.Write("系统异常-ajax-login_aspx_118");
                            break;
                    }
                }
            }




        }

        /// <summary>
        /// 教员
        /// </summary>
        /// <param name="UserName"></param>
        /// <param name="LoginPassword"></param>
        protected void checkT(string UserName, string LoginPassword)
        {
            string user = TeacherService.Instance().CheckTeacherLogin(UserName, LoginPassword);
            int returnTValue;

            // This path writes the user line without setting the ID cookie.
            if (int.TryParse(user, out returnTValue) == false)
            {
                this.Response.Write(this.GetUserName(user));
            }

            // When the reply was an ID, TryParse left returnTValue at 0, so no error text is
            // added.
            if (returnTValue < 0)
            {
                switch (returnTValue)
                {
                    case (-1):
                        Response.Write("用户不能为空");
                        break;
                    case (-2):
                        Response.Write("用户密码不能为空");
                        break;
                    case (-3):
                        Response.Write("用户名或密码出错！请您检查登录身份是否正确。");
                        break;
                    case (-4):
                        Response.Write("系统异常-ajax-login_aspx-cs_151");
                        break;
                    default:
                        Response.Write("系统异常-ajax-login_aspx-cs_154");
                        break;
                }
            }

        }
        protected void checkS(string UserName, string LoginPassword)
        {
            TeacherService.Instance().CheckTeacherLogin(UserName, LoginPassword);
            
            int returnSValue = 0;
            StudentService ss = StudentService.Instance();
            string userS = ss.CheckStudentLogin(UserName, LoginPassword);
            ss = null;
            // Same success rule as in check: a positive number is the student ID, the cookie is
            // set and the request ends.
            if (!string.IsNullOrEmpty(userS) && (int.Parse(userS) > 0))
            {
                UserService.Instance().SetUserIDCookies(userS.ToString());
                this.Response.Write(this.GetUserName(userS));
                Response.End();
            }

            int.TryParse(userS, out returnSValue);

            // Only negative student codes produce a message; these come from the student check
            // alone, and -3 gives the shorter wrong-password text.
            if (returnSValue < 0)
            {
                
                switch (returnSValue)
                {
                    case (-1):
                        Response.Write("用户不能为空");
                        break;
                    case (-2):
                        Response.Write("用户密码不能为空");
                        break;
                    case (-3):
                        Response.Write("用户名或密码出错");
                        break;
                    case (-4):
                        Response.Write("系统异常-ajax-login_aspx-cs_191");
                        break;
                    default:
                        Response.Write("系统异常-ajax-login_aspx-cs_1194");
                        break;
                }
            }

        }

        /// <summary>
        /// A numeric ID is looked up as a Student and any other string as a Teacher key. For
        /// example, "42" with a stored student and 3 new messages gives "name|登录成功|Student|3". A
        /// missing row clears the cookies and returns an empty string.
        /// </summary>
        protected string GetUserName(string UserID)
        {
            int id;

            if (int.TryParse(UserID, out id))//学员
            {
                Student student = (Student)PersistenceService.Instance().Get(typeof(Student), id);
                if (student != null)
                {
                    int count = GetNewsMessagesCount();
                    return student.UserName.ToString() +string.Format("|{0}|Student|{1}","登录成功",count);
                }
                else
                {
                    UserService.Instance().ClearCookies();
                    return string.Empty;
                }
            }
            else//教员userid是guid型
            {
                Teacher teacher = (Teacher)PersistenceService.Instance().Get(typeof(Teacher), UserID);
                if (teacher != null)
                {
                    int count = GetNewsMessagesCount();
                    return teacher.UserName.ToString() + string.Format("|{0}|Teacher|{1}", "登录成功", count);
                }
                else
                {
                    UserService.Instance().ClearCookies();
                    return string.Empty;
                }
            }
        }


        /// <summary>
        /// The count placed at the end of the user line comes from MessageService.
        /// </summary>
        protected int GetNewsMessagesCount()
        {
            return MessageService.Instance().GetNewsMessagesCount();
        }
    }
}
