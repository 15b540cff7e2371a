/*
 * Lets a signed-in teacher change the login password. The button handler checks that the old, new
 * and repeated passwords are filled and that the two new ones match, stopping at the first failure
 * with an alert and focus on that box. It then compares the MD5 of the old entry with the stored
 * value and saves the MD5 of the new one.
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

namespace Web.Member
{
    public partial class UpdatePWd : System.Web.UI.Page
    {
        protected string _Title = ConfigData.Title;
   
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(tbOldPwd.Text))
            {
                Jscript.Alert("请输入原登录密码", this.Page);
                tbOldPwd.Focus();
                return;
            }
            if (string.IsNullOrEmpty(tbNewPwd.Text))
            {
                Jscript.Alert("请输入新密码", this.Page);
                tbNewPwd.Focus();
                return;
            }
            if (string.IsNullOrEmpty(tbNewPwd2.Text))
            {
                Jscript.Alert("请再输入一次新密码", this.Page);
                tbNewPwd2.Focus();
                return;
            }
            if (!tbNewPwd.Text.Equals(tbNewPwd2.Text))
            {
                Jscript.Alert("两次密码不一致，请重新输入!", this.Page);
                tbNewPwd2.Focus();
                return;
            }
            // Passwords are stored as MD5 digests, so the typed old password is hashed first;
            // string.Equals is ordinal, so both sides must come from the same MD5 helper.
            string old = Utility.Utility.MD5(tbOldPwd.Text);
            Teacher teacher = TeacherService.Instance().GetCurrentUser();
            if (!old.Equals(teacher.LoginPassword))
            {
                Jscript.Alert("原来的登录密码不正确，请重新输入！", this.Page);
                tbOldPwd.Focus();
                return;
            }
            
            // Only the hash is written back; Update persists the whole teacher object returned by
            // GetCurrentUser.
            teacher.LoginPassword = Utility.Utility.MD5(tbNewPwd.Text);
            TeacherService.Instance().Update(teacher);
            Jscript.AlertAndRedirect("修改成功", "UpdatePWd.aspx");
        }
    }
}
