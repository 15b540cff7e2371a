/*
 * Lets a logged-in teacher apply for a student order named by the OrderID query value. First load
 * checks the user with CheckTeacherUser and the member type (must be T), asks CheckApplicaton
 * whether this teacher may apply, then shows the order ID, serial number and user name. Any failed
 * check alerts and redirects back to that order's detail page. The submit handler repeats the
 * identity checks, requires a title and content, fills a StudentOrderApplication from the form and
 * the current teacher, and passes it to the service.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MIROVIA.Services;
using Utility;
using MIROVIA.PageBase;
using MIROVIA.Enums;

namespace Web
{
    public partial class ApplicationStudentOrder : PageBase
    {
        /// <summary>
        /// Fields are rebuilt on every request, so each handler reads OrderID from the request
        /// again before using this.
        /// </summary>
        string orderID;
        protected void Page_Load(object sender, EventArgs e)
        {
            SEOService.Instance().SetSEO(this.Page);
            if (!IsPostBack)
            {
                if (this.Request["OrderID"] != null && !string.IsNullOrEmpty(this.Request["OrderID"].ToString()))
                {
                    orderID = this.Request["OrderID"].ToString();
                    // The order ID comes straight from the request, so it is HTML-encoded before
                    // display, like the user name below.
                    ltOrderID.Text = Server.HtmlEncode(orderID);
                    TeacherService ts = TeacherService.Instance();
                    // Two separate checks, each with its own message, come first; both send the
                    // user to the same order detail page.
                    if (!ts.CheckTeacherUser())
                    {
                        Jscript.AlertAndRedirect("您未登录或当前不是教员身份，无法申请！", "/StudentOrderDetail.aspx?OrderID=" + orderID);
                        return;
                    }

                    if (UserService.Instance().GetCurrentUserMemberType() != MemberType.T)
                    {
                        Jscript.AlertAndRedirect("您当前登录的身份不是教员，无法申请！", "/StudentOrderDetail.aspx?OrderID=" + orderID);
                        return;
                    }

                    DomainModel.Entities.Teacher teacher = ts.GetCurrentUser();
                    if (teacher == null)
                    {
                        Jscript.AlertAndRedirect("您未登录或当前不是教员身份，无法申请！", "/StudentOrderDetail.aspx?OrderID=" + orderID);
                        return;
                    }
                    try
                    {
                        // CheckApplicaton refuses by throwing, and its message becomes the alert
                        // text.
                        MIROVIA.Services.StudentOrderApplicationService.Instance().CheckApplicaton(orderID, teacher.SarialNumber);
                    }
                    catch (Exception ex)
                    {
                        Jscript.AlertAndRedirect(ex.Message.ToString(), "/StudentOrderDetail.aspx?OrderID=" + orderID);
                        return;
                    }
                    ltTSNo.Text = teacher.SarialNumber;
                    ltUserName.Text = Server.HtmlEncode(teacher.UserName);
                    teacher = null;
                }

            }

        }

        /// <summary>
        /// Runs on the apply button's postback, where the IsPostBack branch of Page_Load is
        /// skipped, so the identity checks run here again.
        /// </summary>
        protected void button_ServerClick(object sender, EventArgs e)
        {
            if (Request["OrderID"] != null && !string.IsNullOrEmpty(Request["OrderID"].ToString()))
            {
                orderID = Request["OrderID"].ToString();
                ltOrderID.Text = Server.HtmlEncode(orderID);
                TeacherService ts = TeacherService.Instance();
                if (!ts.CheckTeacherUser())
                {
                    Jscript.AlertAndRedirect("您未登录或当前不是教员身份，无法申请！", "/StudentOrderDetail.aspx?OrderID=" + orderID);
                    return;
                }

                if (UserService.Instance().GetCurrentUserMemberType() != MemberType.T)
                {
                    Jscript.AlertAndRedirect("您当前登录的身份不是教员，无法申请！", "/StudentOrderDetail.aspx?OrderID=" + orderID);
                    return;
                }
                
            }

            // An empty title or empty content simply returns, with no alert.
            if (string.IsNullOrEmpty(Request["inTitle"]))
            {
                return;
            }
            if (string.IsNullOrEmpty(Request["inContent"]))
            {
                return;
            }
            DomainModel.Entities.Teacher teacher = TeacherService.Instance().GetCurrentUser();
            if (teacher == null)
            {
                Jscript.Alert("您未登录或长时间未操作，请重新登录再来操作！",this.Page);
                return;
            }
            DomainModel.Entities.StudentOrderApplication model = new DomainModel.Entities.StudentOrderApplication();
            StudentOrderApplicationService service = StudentOrderApplicationService.Instance();
            model.Content = Request["inContent"].ToString();
            // A browser posts "on" for a ticked checkbox and omits it otherwise, so a missing
            // cbIsAgree becomes false.
            model.IsAgree = ((Request["cbIsAgree"] ?? string.Empty).ToString().ToLower() == "on") ? true : false;
            model.OrderID = orderID;
            model.TeacherSerialNo = teacher.SarialNumber;
            model.UserID = teacher.ID.ToString();
            model.UserName = teacher.UserName;
            model.AttestationState = teacher.AttestationState;
            model.ApplicationIP = Utility.Utility.GetClientIP();
            model.Title = Request["inTitle"];
            try
            {
                // Application may refuse by throwing; the message is alerted and the window closed
                // instead of redirecting.
                service.Application(model);
            }
            catch (Exception ex)
            {
                Jscript.Alert(ex.Message.ToString());
                Jscript.CloseWindow();
                return;
            }

            Jscript.AlertAndRedirect("您的申请已发送成功！", "/member/OrderApplication.aspx");
        }
    }
}
