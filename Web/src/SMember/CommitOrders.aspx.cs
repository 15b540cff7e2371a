/*
 * Lets a logged-in student publish a tutoring order or edit one of their own. On the first request
 * Page_Load sends visitors without a user cookie or student record to a message page. It then
 * either prefills the name and a phone number for a new order, or, with F=Edit and an OrderID,
 * checks ownership, keeps the ID in view state and fills the form through Bind.
 * Submit1_ServerClick validates the fields, loads the kept order or creates a new one, copies the
 * form and the current student into it and saves it.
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
using MIROVIA.AF.Persistence;
using HT.DNTRequest;
using MIROVIA.Enums;

namespace Web.SMember
{
    public partial class CommitOrders : System.Web.UI.Page
    {
        protected string _Title = ConfigData.Title;

        /// <summary>
        /// 提交人员订单操作
        /// </summary>
        Student st;
        /// <summary>
        /// All work happens only on the first GET; postbacks rely on view state for the name
        /// literal and the order ID.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {

                // Response.Redirect with one argument ends the request, so the return is only a
                // guard for readers.
                if (string.IsNullOrEmpty(UserService.Instance().GetUserIDCookies()))
                {
                    Response.Redirect("/StudentCommitOrdersMessages.aspx?From=" + Server.UrlEncode("/SMember/CommitOrders.aspx"));
                    return;
                }
                StudentService.Instance().CheckMemberStudent();
                st = StudentService.Instance().GetCurrentUser();
                if (st == null)
                {
                    Response.Redirect("/StudentCommitOrdersMessages.aspx?From=" + Server.UrlEncode("/SMember/CommitOrders.aspx"));
                    return;
                }
                else
                {
                    // No F parameter means a new order: the literal gets the user name and the
                    // phone box prefers PhoneNumber, falls back to TelePhoneNumber, else stays
                    // empty.
                    if (Request.QueryString["F"] == null)
                    {
                        ltUserName.Text = st.UserName;
                        if (!string.IsNullOrEmpty(st.PhoneNumber))
                        {
                            Tel.Value = st.PhoneNumber;
                        }
                        else if (!string.IsNullOrEmpty(st.TelePhoneNumber))
                        {
                            Tel.Value = st.TelePhoneNumber;
                        }
                        else
                        {
                            Tel.Value = string.Empty;
                        }
                        return;
                    }
                    // Any F value other than Edit fills nothing, which leaves ltUserName empty and
                    // makes a later submit return silently.
                    if (Request.QueryString["F"] == "Edit")
                    {

                        if (Request.QueryString["OrderID"] == null)
                        {
                            Server.Transfer("MyOrders.aspx");
                            return;
                        }
                        else
                        {
                            // The order ID is kept in view state so the postback in
                            // Submit1_ServerClick updates this order instead of creating a new
                            // one.
                            ViewState["OrderID"] = Request.QueryString["OrderID"];
                            string OrderID = Request.QueryString["OrderID"];
                            StudentOrder so = StudentOrderService.Instance().GetStudentOrderByOrderID(OrderID);
                            if (so == null)
                            {
                                Server.Transfer("MyOrders.aspx");
                            }
                            // The order must match the current student both by user name and by
                            // the ID's string form before it is bound.
                            if (st.UserName != so.UserName || st.ID.ToString() != so.UserID)
                            {
                                Jscript.AlertAndRedirect("您无权操作他人的订单！", "MyOrders.aspx");
                            }
                            Bind(so);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Copies a stored order into the form controls, repeating the owner check on name and ID;
        /// it does nothing when st is null, which is the case on any postback because st is only
        /// set in Page_Load.
        /// </summary>
        private void Bind(StudentOrder sorder)
        {
            if (st == null)
            {
                return;
            }
            if (st.UserName == sorder.UserName)
            {
                if (st.ID.ToString() == sorder.UserID)
                {
                    this.ltUserName.Text = sorder.UserName;
                    this.Tel.Value = sorder.Tel;
                    // The enum's integer value is used as the option index, so the Grade options
                    // must be in the same order as GradeState, with index 0 as the placeholder.
                    this.Grade.SelectedIndex = (int)sorder.Grade;
                    this.Science.Value = sorder.Science;
                    this.Others.Value = sorder.Others;
                    this.Price.Value = sorder.Price.ToString();
                    this.Address.Value = sorder.Address;
                    // The radio list uses "1" for public and "0" for private, matching the check
                    // in Submit1_ServerClick.
                    this.rblistIsPublic.SelectedValue = sorder.IsPublic ? "1" : "0";
                }
            }
        }

        /// <summary>
        /// Validates the form, then fills an order either loaded by the ID in view state or newly
        /// created, and saves it; the alert text at the end depends on whether F was Edit.
        /// </summary>
        protected void Submit1_ServerClick(object sender, EventArgs e)
        {
            // An empty name literal means the first load never bound a user, so the submit is
            // ignored without a message.
            if (string.IsNullOrEmpty(ltUserName.Text))
            {
                return;
            }
            if (string.IsNullOrEmpty(Tel.Value))
            {
                Jscript.Alert("请填写您的电话！", this.Page);
                Tel.Focus();
                return;
            }
            // Value "0" is the placeholder option, so choosing no grade is rejected here.
            if (string.IsNullOrEmpty(Grade.Value) || Grade.Value == "0")
            {
                Jscript.Alert("请选择年级！", this.Page);
                Grade.Focus();
                return;
            }
            if (string.IsNullOrEmpty(Science.Value))
            {
                Jscript.Alert("请填写求教学科！", this.Page);
                Science.Focus();
                return;
            }
            if (string.IsNullOrEmpty(Price.Value))
            {
                Jscript.Alert("请填写报酬！", this.Page);
                Price.Focus();
                return;
            }
            // Price must pass Isdecimal before decimal.Parse below, for example "150.5" is
            // accepted.
            if (!Utility.Utility.Isdecimal(Price.Value))
            {
                Jscript.Alert("报酬只能填写数字，请重新填写");
                Price.Focus();
                return;
            }
            StudentOrderService sservice = StudentOrderService.Instance();
            StudentOrder sorder;
            // An empty or absent ViewState OrderID means a new order; otherwise the stored order
            // is reloaded so its other fields are kept.
            if (ViewState["OrderID"] != null)
            {
                if (string.IsNullOrEmpty(ViewState["OrderID"].ToString()))
                {
                    sorder = new StudentOrder();
                }
                else
                {
                    sorder = StudentOrderService.Instance().GetStudentOrderByOrderID(ViewState["OrderID"].ToString());
                }
            }
            else
            {
                sorder = new StudentOrder();
            }
            Student student = StudentService.Instance().GetCurrentUser();
            if (student == null)
            {
                Jscript.AlertAndRedirect("您未登录或长时间未操作，请重新登录", UserService.Instance().GetGoToLoginUrl(Request.Url.ToString()));
            }
            // Owner fields are always taken from the current login, not from the loaded order.
            sorder.UserID = student.ID.ToString();
            sorder.UserName = student.UserName;
            sorder.UserSarialNumber = student.SarialNumber;

            sorder.Tel = Tel.Value;
            // Enum.Parse accepts either the member name or its number as held in the option value.
            sorder.Grade = (GradeState)Enum.Parse(typeof(GradeState), Grade.Value);
            sorder.Science = Science.Value;
            sorder.Price = decimal.Parse(Price.Value);
            // Null becomes an empty string and text longer than 400 characters is cut, for example
            // 450 characters keep only the first 400.
            sorder.Others = Others.Value == null ? "" : Others.Value.Length > 400 ? Others.Value.Substring(0, 400) : Others.Value;
            sorder.Address = Address.Value == null ? "" : Address.Value;
            // Location comes from the visitor's cookies through CheckCookieService, not from the
            // form.
            sorder.ProvinceID = CheckCookieService.Instance().GetProvinceID();
            sorder.CityID = CheckCookieService.Instance().GetCityID();
            sorder.IsReal = true;
            sorder.IsPublic = rblistIsPublic.SelectedValue == "1" ? true : false;
            // Every save, including an edit, resets the state to Ongoing, clears IsDel and sets
            // CreateDate to now.
            sorder.OrderState = OrderState.Ongoing;
            sorder.IsDel = false;
            sorder.CreateDate = DateTime.Now;
            try
            {
                sservice.Save(sorder);
            }
            catch (Exception err)
            {

                throw err;
            }
            // The redirect messages differ only for F=Edit; a new order and any other F value get
            // the same published message.
            if (Request.QueryString["F"] == null)
            {
                Jscript.AlertAndRedirect("订单已经发布成功，请您等待我们的教员主动跟您联系。或您还可以直接给教员发预约。", "MyOrders.aspx");
                return;
            }

            if (Request.QueryString["F"] == "Edit")
            {
                Jscript.AlertAndRedirect("修改成功，请您等待我们的教员主动跟您联系。或您还可以直接给教员发预约。", "MyOrders.aspx");
            }
            else
            {
                Jscript.AlertAndRedirect("订单已经发布成功，请您等待我们的教员主动跟您联系。或您还可以直接给教员发预约。", "MyOrders.aspx");
            }
        }
    }
}
