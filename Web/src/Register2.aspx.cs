/*
 * Handles the teacher sign-up form. On submit it checks the user name and both password fields,
 * requires a current province and city, and creates the teacher with an MD5 hash of the password
 * and the chosen standing. A taken name comes back as a "-1" user ID. Otherwise the new ID is
 * written to the user cookie, a registration message is sent and the browser moves on to
 * RegisterEdit.aspx. Page_Load only sets SEO data.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Utility;
using MIROVIA.Services;
using DomainModel.Entities;
using Utility;
using MIROVIA.AF.Persistence;
using MIROVIA.Enums;

namespace Web
{
    public partial class Register2 : MIROVIA.PageBase.PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            SEOService.Instance().SetSEO(Page);
        }
        protected void Image1_ServerClick(object sender, ImageClickEventArgs e)
        {


            // Each failed check writes an alert-and-redirect script, then Response.End stops the
            // request, so later checks and the Add call never run for bad input.
            if (string.IsNullOrEmpty(UserName.Value.Trim()))
            {
                Jscript.AlertAndRedirect("用户名不能为空", "Register2.aspx");
                Response.End();
            }
            if (string.IsNullOrEmpty(LoginPassword.Value.Trim()))
            {
                Jscript.AlertAndRedirect("密码不能为空", "Register2.aspx");
                Response.End();
            }
            if (string.IsNullOrEmpty(LoginPassword2.Value.Trim()))
            {
                Jscript.AlertAndRedirect("确认不能为空", "Register2.aspx");
                Response.End();
            }
            // The two fields are compared untrimmed and case-sensitively, so "abc" and "abc "
            // count as different even though both pass the blank checks above.
            if (!LoginPassword.Value.Equals(LoginPassword2.Value))
            {
                Jscript.AlertAndRedirect("两次输入的密码不一致，请重新输入！", "Register2.aspx");
                Response.End();
            }
            // This branch returns instead of ending the response, and sends the user to
            // /index.aspx to set a location.
            if (string.IsNullOrEmpty(ProvinceService.Instance().GetCurrentProvinceID()) || string.IsNullOrEmpty(CityService.Instance().GetCurrentCityID()))
            {
                Jscript.AlertAndRedirect("无法获取当前省市，请重新设置您所在的省市", "/index.aspx");
                return;
            }
            TeacherService ts = MIROVIA.Services.TeacherService.Instance();
            int curProvince = 0;
            // int.Parse throws if the stored ID is not numeric, since the check above only rules
            // out null or empty.
            curProvince = int.Parse(ProvinceService.Instance().GetCurrentProvinceID());
            int curCity = int.Parse(CityService.Instance().GetCurrentCityID());
            // Enum.Parse throws if nothing is selected or the value is not a TeacherStanding name
            // or number.
            TeacherStanding standing = (TeacherStanding)Enum.Parse(typeof(TeacherStanding), rbnUserStanding.SelectedValue);
            //校验
            string strUserID = string.Empty;
            Teacher t = ts.Add(UserName.Value, Utility.Utility.MD5(LoginPassword.Value), standing, curProvince, curCity, out  strUserID);
            // Add reports a duplicate user name through the out ID, so this test must come before
            // the cookie is written.
            if (strUserID == "-1")
            {
                Jscript.AlertAndRedirect("用户名重复，请重新注册", "Register2.aspx");
                Response.End();
            }
            //写cookies
            UserService.Instance().SetUserIDCookies(strUserID);

            SystemMessageService.Instance().TeacherRegisterSuccess(t);

            Response.Redirect("RegisterEdit.aspx");
        }



    }
}
