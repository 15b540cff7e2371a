/*
 * Handles a student's password change form. On submit it checks the three text boxes in order and
 * stops at the first empty or mismatched one, with an alert and focus on that box. It then
 * compares the MD5 of the old password with the current student's stored Password. Only on a match
 * is the MD5 of the new password saved.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using MIROVIA.PageBase;
using Utility;
using MIROVIA.Services;

namespace Web.SMember
{
    /// <summary>
    /// 学生修改登录密码
    /// </summary>
    public partial class UpdatePWD : System.Web.UI.Page
    {
        protected string _Title = ConfigData.Title;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void Submit1_ServerClick(object sender, EventArgs e)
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
            string OldPassword = Utility.Utility.MD5(tbOldPwd.Text);
            DomainModel.Entities.Student student = StudentService.Instance().GetCurrentUser();
            // With no current student the handler returns silently, without any alert.
            if (student == null) return;
            if (!OldPassword.Equals(student.Password))
            {
                Jscript.Alert("原来的登录密码不正确，请重新输入！", this.Page);
                tbOldPwd.Focus();
                return;
            }
            // The new password is stored with the same MD5 hashing used for the check above, so
            // the next change compares against it the same way. Success alerts and then redirects
            // back to this page.
            student.Password = Utility.Utility.MD5(tbNewPwd.Text);
            StudentService.Instance().Save(student);
            Jscript.AlertAndRedirect("修改成功", "UpdatePWd.aspx");
        }
    }
}
