/*
 * Lets an administrator review one teacher's identity attestation. Page_Load checks admin rights,
 * loads the Teacher named by the ID request value, keeps that ID in ViewState and fills read-only
 * labels through Bind. The two buttons approve or reject. Each reloads the teacher by the
 * ViewState ID, sets AttestationState and its commit time, and saves through TeacherService. Each
 * then re-binds the labels and sends the teacher an unread site message from the account returned
 * by GetZiShenAdmin. A rejection needs a typed reason, which becomes the message body.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DomainModel.Entities;
using MIROVIA.Services;
using Utility;
using MIROVIA.Enums;
using MIROVIA.AF.Persistence;

namespace Lanletia
{
    public partial class Attestation_Set : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label lbUserName;
        protected System.Web.UI.WebControls.Label lbProvince_city;
        protected System.Web.UI.WebControls.Label lbNativePlace;
        protected System.Web.UI.WebControls.Label lbTeacherStanding;
        protected System.Web.UI.WebControls.Label ltGender;
        protected System.Web.UI.WebControls.Label ltbirthday;
        protected System.Web.UI.WebControls.Label lbRealName;
        protected System.Web.UI.WebControls.Label lbIDCardType;
        protected System.Web.UI.WebControls.Label lbIDCardNumber;
        protected System.Web.UI.WebControls.Label lbIDCardPhoto;
        protected System.Web.UI.WebControls.Label lbAttestationState;
        protected System.Web.UI.WebControls.Label lbAttestationStateCommitDateTime;
        protected System.Web.UI.WebControls.TextBox txtUnCheckMessage;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button2;

        /// <summary>
        /// Runs on every request, postbacks included, so the permission check also guards the
        /// button handlers; the record lookup happens only on the first request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminUtility.CheckAdmin();
            if (!SystemAdminService.CheckAdminPower(AdminPowerType.会员认证管理))
            {
                Response.Redirect("err.htm");             
            }
            if (!Page.IsPostBack)
            {
                // An absent or empty ID shows an alert and closes the window instead of loading
                // anything.
                if (Request["ID"] == null || string.IsNullOrEmpty(Request["ID"]))
                {
                    Jscript.Alert("传入参数不能为空！");
                    Jscript.CloseWindow();
                    return;
                }
                string ID = Request["ID"].ToString();
                // Kept in ViewState so the button handlers can reload the same teacher on
                // postback.
                ViewState["ID"] = ID;
                Teacher ui = (Teacher)PersistenceService.Instance().Get(typeof(Teacher), ID);
                if (ui == null)
                {
                    Jscript.Alert("教员对象不存在或已经删除无法操作！");
                    Jscript.CloseWindow();
                    return;
                }
                Bind(ui);
                ui = null;
            }
        }
        /// <summary>
        /// Fills the labels from a Teacher. Free-text fields are HTML-encoded before going into
        /// Label.Text; enum, date and looked-up names are written as they are.
        /// </summary>
        private void Bind(Teacher ui)
        {
            lbUserName.Text = HttpUtility.HtmlEncode(ui.UserName);
            lbProvince_city.Text = string.Format("{0}-{1}", ProvinceService.Instance().GetPovinceName(ui.ProvinceID),CityService.Instance().GetCityName(ui.CityID));
            lbNativePlace.Text = ProvinceService.Instance().GetPovinceName(ui.NativePlace);
            lbTeacherStanding.Text = ui.TeacherStanding.ToString();
            ltGender.Text = ui.Gender ? "男" : "女";
            ltbirthday.Text = ui.Birthday.ToString();
            lbRealName.Text = HttpUtility.HtmlEncode(ui.RealName);
            lbAttestationState.Text =AttestationStateHelper.GetStateName(ui.AttestationState);
            lbAttestationStateCommitDateTime.Text = ui.AttestationStateCommitDateTime.ToString();
            lbIDCardType.Text = ui.IDCardType.ToString();
            lbIDCardNumber.Text = HttpUtility.HtmlEncode(ui.IDCardNumber);
            // Trimming joins the base URL and photo path with exactly one slash, so a base ending
            // in '/' and a path starting with '/' do not produce '//'. The whole URL is
            // attribute-encoded before it goes into src.
            lbIDCardPhoto.Text =string.Format( "<img src=\"{0}\">", HttpUtility.HtmlAttributeEncode(ConfigData.WebUrl.ToString().TrimEnd('/')+"/"+ui.IDCardPhoto.TrimStart('/')));
            // Disables the action that would repeat the current state: an approved teacher cannot
            // be approved again, and a rejected one cannot be rejected again. Any other state
            // leaves both buttons enabled.
            if (ui.AttestationState==AttestationState.Checked)
            {
                Button1.Enabled = false;
            }
            if (ui.AttestationState == AttestationState.UnChecked)
            {
                Button2.Enabled = false;
            }
        }

        /// <summary>
        /// Approves the attestation, working on a freshly loaded record rather than on values held
        /// in the page.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            // The account used as sender of the notification below.
            Teacher zishen =UserService.Instance().GetZiShenAdmin();
            if (ViewState["ID"] == null || string.IsNullOrEmpty(ViewState["ID"].ToString()))
            {
                Jscript.Alert("传入参数不能为空！");
                Jscript.CloseWindow();
                return;
            }
            string ID = ViewState["ID"].ToString();
            Teacher ui = (Teacher)PersistenceService.Instance().Get(typeof(Teacher), ID);
            if (ui == null)
            {
                Jscript.Alert("教员对象不存在或已经删除无法操作！");
                Jscript.CloseWindow();
                return;
            }
            // State and commit time change together, and Bind below shows both again.
            ui.AttestationState = AttestationState.Checked;
            ui.AttestationStateCommitDateTime = DateTime.Now;
            ui.LastModified = DateTime.Now;
            TeacherService.Instance().Update(ui);
            // Re-binding after the update also refreshes which button is enabled.
            Bind(ui);
            // The notification goes to the teacher as an unread, non-system message with a fixed
            // approval subject and body.
            Message msg = new Message();
            msg.Receiver = ui.UserName;
            msg.Body = "您的认证申请，已经通过！恭喜您成为资深家教网的认证教员。";
            msg.CreateDate = DateTime.Now;
            msg.Iscopy = false;
            msg.IsDel = false;
            msg.IsSystem = false;
            msg.LastModified = DateTime.Now;
            msg.ReceiverID = ui.ID;
            msg.Sender = zishen.UserName;
            msg.SenderID = zishen.ID;
            msg.State = MessageState.Unread;
            msg.Subject = "您的认证申请已经通过审核！";
            MessageService.Instance().Sender(msg);
            msg = null;
            ui = null;
        }

        /// <summary>
        /// Rejects the attestation, following the same flow as Button1_Click apart from the state
        /// value and the message text.
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {
            // Checked before any lookup, so an empty reason leaves the teacher untouched and puts
            // focus back on the reason box.
            if (string.IsNullOrEmpty(txtUnCheckMessage.Text))
            {
                Jscript.Alert("不通过的理由不能为空，请填写理由", this.Page);
                txtUnCheckMessage.Focus();
                return;
            }
            Teacher zishen = UserService.Instance().GetZiShenAdmin();
            if (ViewState["ID"] == null || string.IsNullOrEmpty(ViewState["ID"].ToString()))
            {
                Jscript.Alert("传入参数不能为空！");
                Jscript.CloseWindow();
                return;
            }
            string ID = ViewState["ID"].ToString();
            Teacher ui = (Teacher)PersistenceService.Instance().Get(typeof(Teacher), ID);
            if (ui == null)
            {
                Jscript.Alert("教员对象不存在或已经删除无法操作！");
                Jscript.CloseWindow();
                return;
            }
            ui.AttestationState = AttestationState.UnChecked;
            ui.AttestationStateCommitDateTime = DateTime.Now;
            ui.LastModified = DateTime.Now;
            TeacherService.Instance().Update(ui);
            Bind(ui);
            Message msg = new Message();
            msg.Receiver = ui.UserName;
            // The administrator's typed reason, trimmed, is what the teacher receives.
            msg.Body = txtUnCheckMessage.Text.Trim();
            msg.CreateDate = DateTime.Now;
            msg.Iscopy = false;
            msg.IsDel = false;
            msg.IsSystem = false;
            msg.LastModified = DateTime.Now;
            msg.ReceiverID = ui.ID;
            msg.Sender = zishen.UserName;
            msg.SenderID = zishen.ID;
            msg.State = MessageState.Unread;
            msg.Subject = "您的认证申请没有通过，请修改后重新申请！";
            MessageService.Instance().Sender(msg);
            msg = null;
            ui = null;
        }

    }
}
