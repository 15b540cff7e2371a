/*
 * Registers a new student account from posted form fields. On first load Page_Load applies SEO
 * settings, rebuilds the return address from the UrlReferrer query value, runs the cookie check
 * and fills the student-type radio list. Button1_ServerClick then validates the posted fields and
 * rejects duplicate user names and e-mail addresses. It saves a Student built from the request
 * plus the current city and province, signs the user in by cookie, sends a system message and
 * redirects to the member area.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MIROVIA.PageBase;

namespace Web
{
    public class StudentRegister : PageBase
    {
        protected HtmlForm form1;
        protected RadioButtonList rbStudentType;
        protected CheckBox cbIsPublic;
        protected HtmlInputButton Button1;
        protected Web.Controls.bottom Bottom;

        //跳转连接的Url
        protected string urlReferrer = string.Empty;
        //去登录页面的地址
        protected string LoginUrl = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            //设置SEO
            MIROVIA.Services.SEOService.Instance().SetSEO(this.Page);
            if (!Page.IsPostBack)
            {
                //跳转地址
                urlReferrer = Request["UrlReferrer"] == null ? string.Empty : Request["UrlReferrer"].ToString().Replace("-", "&");
                // Passes the restored address on to the login page as its UrlReferrer value.
                LoginUrl = "/Login.aspx?UrlReferrer=" + urlReferrer.ToString();
                //检查是否有赞助Cookies
                MIROVIA.Services.CheckCookieService.Instance().Check();
                MIROVIA.Services.StudentService.Instance().BindList(rbStudentType);
            }
        }
        protected void Button1_ServerClick(object sender, EventArgs e)
        {

            //判断用户名是否为空
            if (string.IsNullOrEmpty(Request["UserName"]))
            { return; }

            //判断密码是否为空
            if (string.IsNullOrEmpty(Request["Password"]))
            { return; }

            //判断密码是否为空
            if (string.IsNullOrEmpty(Request["Password2"]))
            { return; }

            //判断两次密码是否一致
            if (!Request["Password2"].ToString().Equals(Request["Password"].ToString()))
            { return; }
            //RealName 
            if (string.IsNullOrEmpty(Request["RealName"]))
            { return; }
            //判断邮箱是否为空
            if (string.IsNullOrEmpty(Request["Email"]))
            { return; }

            // This check runs before the int.Parse calls below, so an empty city or province ID
            // never reaches parsing; the user is sent back to choose a location instead.
            if (string.IsNullOrEmpty(MIROVIA.Services.CityService.Instance().GetCurrentCityID()) || string.IsNullOrEmpty(MIROVIA.Services.ProvinceService.Instance().GetCurrentProvinceID()))
            {
                Utility.Jscript.AlertAndRedirect("获取不到当前用户所在的省市信息，请重新选择您所在的省市！", "/index.aspx");
                return;
            }

            //判断用户名是否已经存在
            MIROVIA.Services.StudentService studentService = MIROVIA.Services.StudentService.Instance();

            DomainModel.Entities.Student student = studentService.GetStudentByUserName(Request["UserName"].ToString());
            if (student != null)
            {
                Utility.Jscript.Alert("用户名已经存在！", this.Page);
                return;
            }

            //判断邮箱是否已经存在
            if (MIROVIA.Services.UserService.Instance().IsExistsEmail(Request["Email"].ToString()))
            {
                Utility.Jscript.Alert("注册的邮箱已经存在！", this.Page);
                return;
            }
            student = new DomainModel.Entities.Student();

            student.Address = string.IsNullOrEmpty(Request["Address"]) ? "" : Request["Address"].ToString();
            student.CityID = int.Parse(MIROVIA.Services.CityService.Instance().GetCurrentCityID());
            student.ProvinceID = int.Parse(MIROVIA.Services.ProvinceService.Instance().GetCurrentProvinceID());
            student.CreateDate = DateTime.Now;
            student.Email = string.IsNullOrEmpty(Request["Email"]) ? "" : Request["Email"].ToString();

            // Gender defaults to true when the field is absent. Otherwise bool.Parse accepts only
            // "true" or "false" in any case and throws on other text.
            student.Gender = (string.IsNullOrEmpty(Request["Gender"]) || bool.Parse(Request["Gender"].ToString()));
            // The password is stored only as the output of Utility.MD5, never as entered.
            student.Password = Utility.Utility.MD5(Request["Password"].ToString());
            student.PhoneNumber = Request["PhoneNumber"];
            student.Postcode = Request["Postcode"];
            student.QQNumber = Request["QQNumber"];
            student.RealName = Request["RealName"];
            student.RegisterIP = Utility.Utility.GetUserIP;
            // Enum.Parse throws when no radio option is selected, because SelectedValue is then
            // empty.
            student.StudentType = (MIROVIA.Enums.StudentType)Enum.Parse(typeof(MIROVIA.Enums.StudentType), rbStudentType.SelectedValue);
            student.TelePhoneNumber = Request["TelePhoneNumber"];
            student.UserName = Request["UserName"];

            MIROVIA.Services.StudentService.Instance().Save(student);

            // Existing cookies are cleared before the new ID and user name are written. student.ID
            // is read after Save, so the cookie holds whatever ID the saved entity carries.
            MIROVIA.Services.UserService.Instance().ClearCookies();
            MIROVIA.Services.UserService.Instance().SetUserIDCookies(student.ID.ToString());
            MIROVIA.Services.UserService.Instance().SetUserNameCookies(student.UserName);

            //站内系统信消息服务
            MIROVIA.Services.SystemMessageService.Instance().StudentRegisterSuccess(student);

            Utility.Jscript.AlertAndRedirect("注册成功！", "/SMember/Default.aspx");
            // Ends the response right after the alert script is queued, so no further page output
            // follows it.
            Response.End();
        }

    }
}
