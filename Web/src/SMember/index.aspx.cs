/*
 * Builds the student member home page on first load: last login time and login count from
 * LoginDetailService, then the current student's name and serial number. It shows a link asking
 * for the first missing profile item, checked in the order address, phone or mobile, real name,
 * and hides the link when all are present. It finally shows an unread-message link only when
 * MessageService reports at least one new message.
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
using Utility;

namespace Web.SMember
{
    public partial class index : System.Web.UI.Page
    {
        protected string _Title = ConfigData.Title;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                Bind();
            }
        }

        protected void Bind()
        {
            // A null login detail leaves the last-login literal unchanged rather than failing.
            LoginDetail loginDetail = LoginDetailService.Instance().GetCurrentUserLoginDetail();
            if (loginDetail != null)
            {
                ltLastLoginTime.Text = loginDetail.CreateDate.ToString();
            }
            // The login count is read before the student check, so it is set even when the student
            // lookup then fails.
            this.ltLoginCount.Text = LoginDetailService.Instance().GetCurrentLoginCount();

            // With no current student the page alerts, redirects to the login URL built from this
            // request's URL, and Response.End stops further processing.
            Student student = StudentService.Instance().GetCurrentUser();
            if (student == null)
            {
                Jscript.AlertAndRedirect("未登录，请重新登录！", UserService.Instance().GetGoToLoginUrl(Request.Url.ToString()));
                Response.End();
            }
            this.ltUserName.Text = student.UserName;
            this.ltSNo.Text = student.SarialNumber;
            // Only the first missing item is reported; for example a student with no address and
            // no phone sees only the address prompt.
            if (string.IsNullOrEmpty(student.Address))
            {
                this.ltResumeIsOK.Text = "<a href=\"EditStudentInfo.aspx\">请完善您的个人资料-地址</a>";
            }
            else if (string.IsNullOrEmpty(student.TelePhoneNumber) && string.IsNullOrEmpty(student.PhoneNumber))
            {
                this.ltResumeIsOK.Text = "<a href=\"EditStudentInfo.aspx\">请完善您的个人资料-电话/手机</a>";
            }
            else if (string.IsNullOrEmpty(student.RealName))
            {
                this.ltResumeIsOK.Text = "<a href=\"EditStudentInfo.aspx\">请完善您的个人资料-真实姓名</a>";
            }
            else
            {
                this.ltResumeIsOK.Visible = false;
            }
            // A count of zero or less clears the literal, so no link is rendered.
            int newMessageCount = MessageService.Instance().GetNewsMessagesCount();
            if (newMessageCount > 0)
            {
                // The count is inserted into a link to MessagesRecevi.aspx, for example 3 gives
                // the unread label followed by (3).
                this.ltNewsMessagesCount.Text = string.Format("<a href=\"MessagesRecevi.aspx\" class=\"link_lan\">未读站内信（{0}）</a>", newMessageCount);
            }
            else
            {
                this.ltNewsMessagesCount.Text = "";
            }
        }
    }
}
