/*
 * Shows one teacher application, looked up by the SerialNo query value, and lets the student
 * accept or reject it with two server-side buttons. Page_Load stores the serial number in
 * ViewState and calls Bind. Bind fills the literals and hides both buttons when the application is
 * already the order's accepted one or the order is in 待付款 state. On postback, the button handlers
 * read the serial number back from ViewState, reload the application and hand it to the service's
 * agree or refuse method. They then show a message and close the window.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Utility;
using MIROVIA.Services;
using MIROVIA.AF.Persistence;
using DomainModel.Entities;
using MIROVIA.Enums;
using MIROVIA.PageBase;

namespace Web
{
    public class OrderApplicationDetail : PageBase
    {
        protected HtmlForm form1;
        protected Literal ltSerialNo;
        protected Literal ltCreateDate;
        protected Literal ltOrderID;
        protected Literal ltTeacherSerialNo;
        protected Literal ltTitle;
        protected Literal ltContent;
        protected Literal ltIsAgree;
        protected HtmlTableRow IMG1;
        protected HtmlInputSubmit Submit1;
        protected HtmlInputSubmit Submit2;

        protected void Page_Load(object sender, EventArgs e)
        {
            //设置SEO
            MIROVIA.Services.SEOService.Instance().SetSEO(this.Page);
            // Binding runs only on the first load and only when SerialNo is present; postbacks
            // rely on ViewState holding the serial number.
            if (!Page.IsPostBack && Request["SerialNo"] != null)
            {
                string serialNo = HT.DNTRequest.DNTRequest.GetQueryString("SerialNo");
                if (!string.IsNullOrEmpty(serialNo))
                {
                    // ViewState keeps the value across postbacks, because the button handlers run
                    // when Bind is not called again.
                    ViewState["SerialNo"] = serialNo;
                    Bind(serialNo);
                }
                else
                {
                    Utility.Jscript.AlertAndRedirect("参数异常", "/defautl.aspx");
                }
            }
        }

        protected void Bind(string SerialNo)
        {
            ViewState["SerialNo"] = SerialNo;
            StudentOrderApplication application = StudentOrderApplicationService.Instance().GetApplicationBySerialNo(SerialNo);
            if (application == null)
            {
                Utility.Jscript.AlertAndRedirect("参数异常", "/defautl.aspx");
                // Without this return, the following lines would dereference a null application.
                return;
            }
            this.ltContent.Text = application.Content;
            this.ltCreateDate.Text = application.CreateDate.ToString();
            this.ltIsAgree.Text = application.IsAgree ? "同意" : "不同意";
            this.ltOrderID.Text = application.OrderID;
            this.ltSerialNo.Text = application.SerialNo;
            this.ltTeacherSerialNo.Text = application.TeacherSerialNo;
            this.ltTitle.Text = application.Title;


            string OrderID = application.OrderID;
            //根据订单查询数据
            StudentOrder stuOrder = StudentOrderService.Instance().GetStudentOrderByOrderID(OrderID);
            if (stuOrder != null)
            {
                // Both buttons are hidden when this application is the order's accepted one, and
                // also for any application once the order is in 待付款.
                if (stuOrder.StudentOrderApplication != null && stuOrder.StudentOrderApplication.ID == application.ID)
                {
                    this.Submit1.Visible = false;
                    this.Submit2.Visible = false;
                }
                if (stuOrder.OrderState == OrderState.待付款)
                {
                    this.Submit1.Visible = false;
                    this.Submit2.Visible = false;
                }
            }
            stuOrder = null;
            application = null;
        }

        protected void Submit1_ServerClick(object sender, EventArgs e)
        {

            // The handler reloads the application by serial number instead of keeping the entity
            // across the postback.
            string serialNo = ViewState["SerialNo"].ToString();
            if (!string.IsNullOrEmpty(serialNo))
            {
                StudentOrderApplication application = StudentOrderApplicationService.Instance().GetApplicationBySerialNo(serialNo);
                if (application == null)
                {
                    Jscript.Alert("数据异常，请重新操作", this.Page);
                    return;
                }
                // The service method makes every state change; this handler only reloads the
                // application and reports the result.
                StudentOrderApplicationService.Instance().AgreeTeacherApplications(application);
                Jscript.Alert("您已经同意此申请，我们已经向该教员发出站内信。", this.Page);
                Jscript.CloseWindow();
            }
        }

        protected void Submit2_ServerClick(object sender, EventArgs e)
        {

            string serialNo = ViewState["SerialNo"].ToString();
            if (!string.IsNullOrEmpty(serialNo))
            {
                StudentOrderApplication application = StudentOrderApplicationService.Instance().GetApplicationBySerialNo(serialNo);
                if (application == null)
                {
                    Jscript.Alert("数据异常，请重新操作", this.Page);
                    return;
                }
                // The refuse path mirrors the accept path and differs only in the service call and
                // the message.
                StudentOrderApplicationService.Instance().RefuseTeacherApplication(application);
                Jscript.Alert("您拒绝此申请，我们已经向该教员发出站内信。", this.Page);
                Jscript.CloseWindow();
            }
        }
    }
}
