/*
 * Displays one student order chosen by the OrderID query value. Bind loads the order and fills its
 * Literals with HTML-encoded fields. CheckUserIsCanSee then decides whether the phone number is
 * shown in full or masked. BindOrderApplicationRecordes renders the application rows from the
 * applicationRecords template through GetOneRecord. Page_Load calls CheckUserIsRegister after
 * Bind, which picks between the two info tables by whether a user-ID cookie exists. A missing
 * order ends the response before any of that.
 */
namespace Web
{
    using DomainModel.Entities;
    using HT.DNTRequest;
    using MIROVIA.Enums;
    using MIROVIA.PageBase;
    using MIROVIA.Services;
    using MIROVIA.Services.User;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using Utility;

    public class StudentOrderDetail : PageBase
    {
        /// <summary>
        /// Row template with five cells. GetOneRecord fills it by plain string replacement, so
        /// every placeholder name must match exactly.
        /// </summary>
        protected string applicationRecords = "<tr>\n<td>{teacherUserName}</td>\n<td>{TeacherAttestationState}</td>\n<td>{ApplicationTime}</td>\n<td>{ApplicationIP}</td>\n<td>{ApplicationState}</td>\n</tr>\n";
        public string _title = string.Empty;
        protected Controls.bottom Bottom;
        protected HtmlForm form1;
        protected HtmlHead Head1;
        protected Controls.Head head;
        protected HyperLink HyperLink1;
        protected Literal ltAddress;
        protected Literal ltAddtime;
        protected Literal ltApplicationRecords;
        protected Literal ltGrade;
        protected Literal ltLookTelMessages;
        protected Literal ltOrderID;
        protected Literal ltOrderID2;
        protected Literal ltOthers;
        protected Literal ltPrice;
        protected Literal ltScience;
        protected Literal ltSeeCount;
        protected Literal ltSex;
        protected Literal ltTel;
        protected Literal ltUserName;
        protected Controls.Right2 Right;
        protected HtmlTable StudentInfoShowDiv;
        protected Controls.Top top;
        protected HtmlGenericControl chengjiao;
        protected HtmlTable OthersInfoDiv;
        protected string urlReferrer = string.Empty;

        private void Bind(string OrderID)
        {
            this.HyperLink1.ImageUrl = "images/xyxx_11.png";
            this.HyperLink1.NavigateUrl = "ApplicationStudentOrder.aspx?OrderID=" + OrderID;
            StudentOrder order = StudentOrderService.Instance().GetStudentOrderByOrderID(OrderID);
            if (order != null)
            {

                Student student = StudentService.Instance().GetStudentByUserName(order.UserName);
                if (student != null)
                {
                    ltSex.Text = student.Gender ? "男" : "女";
                }
                student = null;
                // SeeUserInfoCountService.Add is called on every first-load view, and its returned
                // text is shown as the view count.
                this.ltSeeCount.Text = SeeUserInfoCountService.Instance().Add(order.ID);
                this.ltAddress.Text = HttpUtility.HtmlEncode(order.Address);
                this.ltGrade.Text = HttpUtility.HtmlEncode(order.Grade.ToString());
                this.ltOrderID.Text = HttpUtility.HtmlEncode(order.OrderID);
                this.ltOrderID2.Text = HttpUtility.HtmlEncode(order.OrderID);
                this.ltOthers.Text = HttpUtility.HtmlEncode(order.Others);
                // Any price below 1 shows 面议. Otherwise F0 drops the fraction, so 120.4 shows as
                // 120元/每小时.
                this.ltPrice.Text = (order.Price < 1M) ? "面议" : (order.Price.ToString("F0") + "元/每小时");
                this.ltScience.Text = HttpUtility.HtmlEncode(order.Science);
                this._title = order.Science;
                this.ltTel.Text = HttpUtility.HtmlEncode(order.Tel);
                this.ltUserName.Text = HttpUtility.HtmlEncode(order.UserName);
                this.ltAddtime.Text = order.CreateDate.ToString("yyyy年MM月dd日 HH时mm分ss秒");
                // Keeps the order number in view state for postbacks.
                this.ViewState["OrderID"] = order.OrderID;
                // CheckUserIsCanSee must run after ltTel.Text is set above, since it either keeps
                // that full number or overwrites it with a masked form.
                this.CheckUserIsCanSee(order);
                this.BindOrderApplicationRecordes(order);
            }
            else
            {
                // Clears buffered output and ends the response, so the caller's
                // CheckUserIsRegister never runs for a missing order.
                base.Response.Clear();
                base.Response.Write("暂时不存在您要找的订单");
                base.Response.End();
            }
        }

        private void BindOrderApplicationRecordes(StudentOrder order)
        {
            IList applicationsByOrderID = StudentOrderApplicationService.Instance().GetApplicationsByOrderID(order.OrderID.ToString());
            // A null list and an empty list both render one blank row spanning the template's five
            // columns.
            if (applicationsByOrderID != null)
            {
                if (applicationsByOrderID.Count < 1)
                {
                    this.ltApplicationRecords.Text = "<tr><td colspan=\"5\">&nbsp;</td></tr>";
                }
                else
                {
                    StringBuilder builder = new StringBuilder();
                    foreach (StudentOrderApplication application in applicationsByOrderID)
                    {
                        builder.Append(this.GetOneRecord(application));
                    }
                    this.ltApplicationRecords.Text = builder.ToString();
                }
            }
            else
            {
                this.ltApplicationRecords.Text = "<tr><td colspan=\"5\">&nbsp;</td></tr>";
            }
        }

        /// <summary>
        /// Gives the full number only for a Succeed order that has an application. The viewer must
        /// be a MemberType.T member whose user-ID cookie equals the application's UserID. If the
        /// application has no UserID, the current teacher serial number must equal its
        /// TeacherSerialNo instead. Those cases return early and keep the encoded number from Bind.
        /// </summary>
        private void CheckUserIsCanSee(StudentOrder sOrder)
        {
            string userIDCookies = UserService.Instance().GetUserIDCookies();
            // chengjiao is shown only for Succeed orders and hidden for every other state.
            if (sOrder.OrderState == OrderState.Succeed)
            {
                chengjiao.Attributes.Add("style", "display:block;");
                if (sOrder.StudentOrderApplication != null)
                {
                    if (string.IsNullOrEmpty(sOrder.StudentOrderApplication.UserID))
                    {
                        if (UserService.Instance().GetCurrentUserMemberType() == MemberType.T)
                        {
                            string teacherSerialNo = TeacherService.Instance().GetTeacherSerialNo();
                            if (!string.IsNullOrEmpty(teacherSerialNo) && teacherSerialNo.Equals(sOrder.StudentOrderApplication.TeacherSerialNo))
                            {
                                this.ltTel.Visible = true;
                                this.ltLookTelMessages.Visible = false;
                                return;
                            }
                        }
                    }
                    else if ((UserService.Instance().GetCurrentUserMemberType() == MemberType.T) && userIDCookies.Equals(sOrder.StudentOrderApplication.UserID))
                    {
                        this.ltTel.Visible = true;
                        this.ltLookTelMessages.Visible = false;
                        return;
                    }
                }
            }
            else
            {
                chengjiao.Attributes.Add("style", "display:none;");
            }
            // Every other viewer reaches this point. A non-public order replaces the number with
            // LeftStr(Tel, 2) plus nine asterisks and a notice; a public order shows the full
            // encoded number with a different notice.
            if (!sOrder.IsPublic)
            {
                this.ltTel.Text = HttpUtility.HtmlEncode(Utility.LeftStr(sOrder.Tel, 2)) + "*********";
                this.ltLookTelMessages.Text = "<span style=\"color:Red;\">(申请成功后才能看到联系方式。)</span>";
            }
            else
            {
                this.ltTel.Text = HttpUtility.HtmlEncode(sOrder.Tel);
                this.ltLookTelMessages.Text = "<span style=\"color:Red;\">(联系时，请一定说明是从星辰辅导平台上看到的。)</span>";
            }
        }

        /// <summary>
        /// A non-empty user-ID cookie shows StudentInfoShowDiv and clears urlReferrer. Without it,
        /// OthersInfoDiv is shown and urlReferrer gets the URL-encoded address of this page for the
        /// markup.
        /// </summary>
        private void CheckUserIsRegister()
        {
            if (!string.IsNullOrEmpty(UserService.Instance().GetUserIDCookies()))
            {
                StudentInfoShowDiv.Visible = true;
                OthersInfoDiv.Visible = false;
                this.urlReferrer = string.Empty;
            }
            else
            {
                StudentInfoShowDiv.Visible = false;
                OthersInfoDiv.Visible = true;
                this.urlReferrer = HttpContext.Current.Server.UrlEncode(base.Request.Url.ToString());
            }
        }

        /// <summary>
        /// Fills the template for one application. An empty user name becomes *** and an empty IP
        /// becomes **:**:**:**. Checked attestation and the Succes state get red labels, while
        /// other states take their text from StudentOrderApplicationStateHelper. CreateDate uses
        /// the server's current culture format. A null application adds nothing.
        /// </summary>
        private string GetOneRecord(StudentOrderApplication soa)
        {
            if (soa == null)
            {
                return string.Empty;
            }
            string applicationRecords = this.applicationRecords;
            applicationRecords = applicationRecords.Replace("{teacherUserName}", string.IsNullOrEmpty(soa.UserName) ? "***" : HttpUtility.HtmlEncode(soa.UserName));
            applicationRecords = applicationRecords.Replace("{TeacherAttestationState}", (soa.AttestationState == AttestationState.Checked) ? "<span style=\"color:red;\">已认证</span>" : "未认证");
            applicationRecords = applicationRecords.Replace("{ApplicationTime}", soa.CreateDate.ToString());
            applicationRecords = applicationRecords.Replace("{ApplicationIP}", string.IsNullOrEmpty(soa.ApplicationIP) ? "**:**:**:**" : HttpUtility.HtmlEncode(soa.ApplicationIP));
            applicationRecords = applicationRecords.Replace("{ApplicationState}", (soa.StudentOrderApplicationState == StudentOrderApplicationState.Succes) ? "<span style=\"color:red;\">申请成功</span>" : StudentOrderApplicationStateHelper.GetStudentOrderApplicationStateHelper(soa.StudentOrderApplicationState));
            return applicationRecords;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            SEOService.Instance().SetSEO(this.Page);
            // Binding happens only on first load, when OrderID is present and non-empty. On
            // postback, or without it, the Literals keep their markup or view-state content.
            if (!this.Page.IsPostBack && (base.Request["OrderID"] != null))
            {
                string orderID = DNTRequest.GetQueryString("OrderID");
                if (!string.IsNullOrEmpty(orderID))
                {
                    this.Bind(orderID);
                    this.CheckUserIsRegister();
                }
            }
        }
    }
}
