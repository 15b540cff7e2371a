/*
 * Records a message from a visitor to a teacher, identified by the TeacherNo query value. On first
 * load the number is passed through Utility.SqlIn, kept in ViewState and shown HTML-encoded in
 * ltTeacherNo; a missing or empty value alerts and goes back one page. The image button's handler
 * checks the required form fields, builds a SendMail entity from the request and hands it to
 * SendMailService.Send. It then alerts and redirects to the home page, whether the send succeeds
 * or fails.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Web.Controls;
using MIROVIA.Services;
using MIROVIA.PageBase;
using Utility;

namespace Web
{
    public class Send_Mail : PageBase
    {
        protected HtmlForm form1;
        protected Literal ltTeacherNo;
        protected HtmlInputImage Image1;
        protected bottom Bottom;

        protected void Page_Load(object sender, EventArgs e)
        {
            SEOService.Instance().SetSEO(Page);
            if ((!Page.IsPostBack))
            {
                if (Request.QueryString["TeacherNo"] != null)
                {
                    if (!string.IsNullOrEmpty(Request.QueryString["TeacherNo"].ToString()))
                    {
                        ViewState["TeacherNo"] = Utility.Utility.SqlIn(Request.QueryString["TeacherNo"].ToString());
                        // The literal's text is read again on postback as the recipient, so the
                        // send handler depends on this first-load value.
                        ltTeacherNo.Text = Server.HtmlEncode(ViewState["TeacherNo"].ToString());
                    }
                    else
                    {
                        Jscript.Alert("教员参数异常！");
                        Jscript.GoHistory(-1);
                    }
                }
                else
                {
                    Jscript.Alert("教员参数异常！");
                    Jscript.GoHistory(-1);
                    
                }
            }
        }

        /// <summary>
        /// 发送
        /// </summary>
        protected void Image1_ServerClick(object sender, ImageClickEventArgs e)
        {
            // User name, phone and address are required; each missing field stops the send with
            // its own alert.
            if (String.IsNullOrEmpty(Request["UserName"]))
            {
                Jscript.Alert("请填写您的用户名");
                return;
            }
            if (String.IsNullOrEmpty(Request["Tel"]))
            {
                Jscript.Alert("请填写您的电话");
                return;
            }
            if (String.IsNullOrEmpty(Request["Address"]))
            {
                Jscript.Alert("请填写您的授课地址");
                return;
            }

            if (ltTeacherNo.Text == "")
            {
                Jscript.AlertAndRedirect("系统异常-Send_mail.aspx_69", "Default.aspx");
                // Response.End stops the request here, so no entity is built without a teacher
                // number.
                Response.End();
            }
            string ReciveTeacherSarialNumber = ltTeacherNo.Text.Trim();
            string UserName = Request["UserName"].ToString();
            string Gender = Request["Gender"].ToString();
            string UserEmail = Request["Email"].ToString();

            string Tel = Request["Tel"].ToString();
            string Phone = Request["Phone"].ToString();

            string Address = Request["Address"].ToString();
            string Message = Request["Message"].ToString();

            DomainModel.Entities.SendMail sendMail = new DomainModel.Entities.SendMail();

            sendMail.CreateDate = DateTime.Now;
            sendMail.ReciveTeacherSarialNumber = ReciveTeacherSarialNumber;
            sendMail.UserEmail = UserEmail;

            sendMail.UserName = UserName;
            sendMail.Gender = Gender;
            sendMail.UserEmail = UserEmail;

            sendMail.Tel = Tel;
            sendMail.Phone = Phone;

            sendMail.Address = Address;
            // Keeps at most 400 characters; for example, a 500-character message keeps its first
            // 400.
            sendMail.Message = Message.Length > 400 ? Message.Substring(0, 400) : Message;

            // New messages start unread and not deleted, with ReadDate set to 1970-1-1.
            sendMail.IsRead = false;
            sendMail.ReadDate = DateTime.Parse("1970-1-1");
            sendMail.IsDel = false;

            SendMailService service = SendMailService.Instance();

            // Any exception from Send shows an error alert, redirects, and skips the success
            // message.
            try
            {
                service.Send(sendMail);
            }
            catch (Exception)
            {
                Jscript.AlertAndRedirect("系统异常-Send_mail.aspx_cs_102", "Default.aspx");
                return;
            }
            Jscript.AlertAndRedirect("发送成功！", "default.aspx");
            Response.End();

        }
    }
}
