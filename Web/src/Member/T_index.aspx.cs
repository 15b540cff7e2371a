/*
 * Shows a teacher's member home page. On the first load, Bind gathers login history, profile data,
 * application and view counts, the attestation state, unread messages and a public profile link
 * into the page's controls. Any exception during binding becomes an alert showing the exception
 * message, followed by a redirect to a login URL built from the current address.
 */
using System;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DomainModel.Entities;
using MIROVIA.Enums;
using MIROVIA.Services;
using MIROVIA.Services.User;
using Utility;

namespace Web.Member
{
    public partial class T_index : System.Web.UI.Page
    {
        /// <summary>
        /// This is filled with the host plus the public detail path when the teacher has a serial
        /// number. Otherwise it stays empty.
        /// </summary>
        protected string thisUrl = string.Empty;
        protected string _Title = ConfigData.Title;
        /// <summary>
        /// Holds the teacher's own photo path, or a default image path when the photo is empty.
        /// </summary>
        protected string photoStr = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                Bind();
            }
        }


        /// <summary>
        /// 绑定信息
        /// </summary>
        private void Bind()
        {
            try
            {
                // If there is no login detail, the last-login literal is left untouched.
                LoginDetail logD = LoginDetailService.Instance().GetCurrentUserLoginDetail();
                if (logD != null)
                {
                    ltLastLoginTime.Text = logD.CreateDate.ToString();
                }
                ltLoginCount.Text = LoginDetailService.Instance().GetCurrentLoginCount();
                // If this call throws, or any later step does, the catch below alerts and
                // redirects to the login URL.
                Teacher teacher = TeacherService.Instance().CheckAndGetTeacherUser();
                if (!string.IsNullOrEmpty(teacher.Photo))
                {
                    photoStr = teacher.Photo;
                }
                else
                {
                    photoStr = "../images/user_poto.jpg";
                }
                ltUserName.Text = teacher.UserName;
                ltSNo.Text = teacher.SarialNumber;
                ltApplicationCount.Text = StudentOrderService.Instance().GetApplicationCount(teacher.SarialNumber).ToString();
                ltSeccessApplicationCount.Text = StudentOrderService.Instance().GetSuccessApplicationCount(teacher.SarialNumber).ToString();

                ltResumeSeeCount.Text = SeeUserInfoCountService.Instance().GetResumeSeeCount(teacher.ID).ToString();
                ltAttestationState.Text = AttestationStateHelper.GetStateName(teacher.AttestationState);
                // The Nomal and UnChecked states show both attestation blocks. The Checked and
                // WaitCheck states show only the second block. Any other state keeps the
                // visibility set in the markup.
                if (teacher.AttestationState == AttestationState.Nomal || teacher.AttestationState == AttestationState.UnChecked)
                {
                    AttestationDiv1.Visible = true;
                    AttestationDiv2.Visible = true;
                }
                else if (teacher.AttestationState == AttestationState.Checked || teacher.AttestationState == AttestationState.WaitCheck)
                {
                    AttestationDiv1.Visible = false;
                    AttestationDiv2.Visible = true;
                }
                int newsMessageCount = MessageService.Instance().GetNewsMessagesCount();
                // With 3 unread messages, for example, the literal becomes a link to
                // MessagesRecevi.aspx showing the count. With none, it is cleared.
                if (newsMessageCount > 0)
                {
                    ltNewsMessagesCount.Text = string.Format("<a href=\"MessagesRecevi.aspx\" class=\"link_lan\">未读站内信（{0}）</a>", newsMessageCount);
                }
                else
                {
                    ltNewsMessagesCount.Text = "";
                }
                string no = teacher.SarialNumber;
                if (!string.IsNullOrEmpty(no))
                {
                    // The displayed text and thisUrl are the host followed by
                    // /TeacherDetail.aspx?SNo= and the serial number, with no scheme. The link
                    // target itself is site-relative.
                    thisUrl = HyperLink1.Text = this.Request.Url.Host + "/TeacherDetail.aspx?SNo=" + no;
                    HyperLink1.NavigateUrl = "/TeacherDetail.aspx?SNo=" + no;
                    HyperLink1.Target = "_blank";
                }
                no = null;
                teacher = null;
            }
            catch (Exception ex)
            {
                // The exception message is shown to the user as-is, and GetGoToLoginUrl receives
                // the full current URL.
                Jscript.AlertAndRedirect(ex.Message, UserService.Instance().GetGoToLoginUrl(this.Request.Url.ToString()));
            }
        }
    }
}
