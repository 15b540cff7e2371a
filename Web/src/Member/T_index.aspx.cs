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
        protected string thisUrl = string.Empty;
        protected string _Title = ConfigData.Title;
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
                LoginDetail logD = LoginDetailService.Instance().GetCurrentUserLoginDetail();
                if (logD != null)
                {
                    ltLastLoginTime.Text = logD.CreateDate.ToString();
                }
                ltLoginCount.Text = LoginDetailService.Instance().GetCurrentLoginCount();
                Teacher std = TeacherService.Instance().CheckAndGetTeacherUser();
                if (!string.IsNullOrEmpty(std.Photo))
                {
                    photoStr = std.Photo.ToString();
                }
                else
                {
                    photoStr = "../images/user_poto.jpg";
                }
                ltUserName.Text = std.UserName;
                ltSNo.Text = std.SarialNumber;
                ltApplicationCount.Text = StudentOrderService.Instance().GetApplicationCount(std.SarialNumber).ToString();
                ltSeccessApplicationCount.Text = StudentOrderService.Instance().GetSuccessApplicationCount(std.SarialNumber).ToString();

                ltResumeSeeCount.Text = SeeUserInfoCountService.Instance().GetResumeSeeCount(std.ID).ToString();
                ltAttestationState.Text = AttestationStateHelper.GetStateName(std.AttestationState);
                if (std.AttestationState == AttestationState.Nomal || std.AttestationState == AttestationState.UnChecked)
                {
                    AttestationDiv1.Visible = true;
                    AttestationDiv2.Visible = true;
                }
                else if (std.AttestationState == AttestationState.Checked || std.AttestationState == AttestationState.WaitCheck)
                {
                    AttestationDiv1.Visible = false;
                    AttestationDiv2.Visible = true;
                }
                int newsMessageCount = MessageService.Instance().GetNewsMessagesCount();
                if (newsMessageCount > 0)
                {
                    ltNewsMessagesCount.Text = string.Format("<a href=\"MessagesRecevi.aspx\" class=\"link_lan\">未读站内信（{0}）</a>", newsMessageCount);
                }
                else
                {
                    ltNewsMessagesCount.Text = "";
                }
                string no = std.SarialNumber;
                if (!string.IsNullOrEmpty(no))
                {
                    thisUrl = HyperLink1.Text = this.Request.Url.Host + "/TeacherDetail.aspx?SNo=" + no;
                    HyperLink1.NavigateUrl = "/TeacherDetail.aspx?SNo=" + no;
                    HyperLink1.Target = "_blank";
                }
                no = null;
                std = null;
            }
            catch (Exception ex)
            {
                Jscript.AlertAndRedirect(ex.Message, UserService.Instance().GetGoToLoginUrl(this.Request.Url.ToString()));
            }
        }
    }
}
