/*
 * Shows the teacher applications for one of the current student's orders, ten per page. The order
 * ID comes from the query string and is kept in view state. DataFill queries that order's
 * StudentOrderApplication rows newest first, and BindList loads the order and checks that it
 * belongs to the cookie user. GetOneList then fills an HTML template per application with teacher
 * details, state, and agree or refuse links that depend on whether the order has succeeded. The
 * pager handlers work from the page labels as on the other member list pages.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Utility;
using MIROVIA.Enums;
using HT.DNTRequest;
using MIROVIA.Services;
using DomainModel;
using System.Collections.Generic;
using System.Text;
using DomainModel.Entities;

namespace Web.SMember
{
    public partial class MyOrderApplication : System.Web.UI.Page
    {
        protected string _Title = ConfigData.Title;

        private int PageSize = 10;
        /// <summary>
        /// Set from the query on first load, but on postbacks it starts empty and BindList refills
        /// it from view state.
        /// </summary>
        string orderID = string.Empty;
         /// <summary>
         /// Loaded by BindList and read by GetOneList, so BindList must run before any row is
         /// rendered.
         /// </summary>
         StudentOrder studentOrder = null;
        /// <summary>
        /// GetOneList replaces the brace placeholders for each row, and the link markup inserted
        /// for {AgreeDo} and {RefuseDo} adds its own {OrderID} and {ApplicationID}.
        /// </summary>
        string template = "<ul class=\"dingdan_nr\">\n<li>\n" +
                    "\t<dl>\n" +
                    "\t  <dd class=\"sty01\"><strong class=\"red\">{ApplicationSNo}</strong></dd>\n" +
                    "\t  <dd class=\"sty02\">\n" +
                    "\t \t <div class=\"xue\"><img src=\"/images/guanli_23.jpg\" width=\"14\" height=\"14\" />&nbsp;<a href=\"/Teacher_{TeacherDetailUrlID}.htm\" target=\"_blank\">{ApplicationUserName}</a></div>\n" +
                    "\t\t <div class=\"xue2\"><img src=\"/images/collection_fold.jpg\" width=\"15\" height=\"13\" />&nbsp;<a href=\"{Collection}\" target=\"_blank\">收藏</a>&nbsp;&nbsp;&nbsp;<img src=\"/images/zhanneixin.gif\" />&nbsp;<a href=\"{NewMessage}\" target=\"_blank\">站内信</a></div>\n" +
                    "\t  </dd>\n" +
                    "\t  <dt>{Title}</dt>\n" +
                    "\t  <dd class=\"sty01\">{ApplicationCreateDate}</dd>\n" +
                    "\t  <dd class=\"sty05\">{applicationDetail}</dd>\n" +
                    "\t  <dd class=\"sty04\"><span class=\"gey\" id=\"ApplicatoinState_{ApplicationID}\">{ApplicatoinState}</span>\n" +
                    "       <br /><a href=\"/Teacher_{TeacherID}.htm\" target=\"_blank\"><img src=\"/images/jiaoyuan.jpg\" width=\"72\" height=\"21\" border=\"0\" /></a></dd>\n" +
                    "\t  <dd class=\"sty01\" style=\"border:0;\" id=\"AgreeOrRefuse_{ApplicationID}\">{AgreeDo}&nbsp;&nbsp;{RefuseDo}</dd>\n" +
                    "\t</dl>\n" +
                    "</li>\n</ul>\n";


        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // Only the cookie's presence is checked here, and ownership of the order is
                // checked later in BindList.
                string userCookie = UserService.Instance().GetUserIDCookies();
                if (string.IsNullOrEmpty(userCookie))
                {
                    Jscript.AlertAndRedirect("您 未登录或长时间未操作，请重新登录！", "/Default.aspx");
                    return;
                }
                if (Request["OrderID"] != null)
                {

                    // Only a non-empty ID is stored, so without one view state holds no ID and
                    // BindList rejects the page.
                    orderID = DNTRequest.GetQueryString("OrderID");
                    if (!string.IsNullOrEmpty(orderID))
                    {
                        this.ViewState["OrderID"] = orderID;
                        ltOrderID.Text = Server.HtmlEncode(orderID);
                    }
                }
                DataFill(1);

            }
        }

        private void BindList(IList lists)
        {
            // Needed on postbacks, where the field starts empty and only view state still has the
            // ID.
            if (string.IsNullOrEmpty(orderID))
            {
                orderID = Convert.ToString(this.ViewState["OrderID"]);
            }
            studentOrder = string.IsNullOrEmpty(orderID) ? null : StudentOrderService.Instance().GetStudentOrderByOrderID(orderID);
            // A missing order and another user's order both get the same login alert and redirect.
            if (studentOrder == null || studentOrder.UserID != UserService.Instance().GetUserIDCookies())
            {
                Jscript.AlertAndRedirect("您 未登录或长时间未操作，请重新登录！", "/Default.aspx");
                return;
            }
            // The ownership check above runs even when the list is null or empty.
            if (lists != null)
            {
                StringBuilder sbr = new StringBuilder();
                if (lists.Count > 0)
                {
                    foreach (StudentOrderApplication soa in lists)
                    {
                        sbr.Append(GetOneList(soa));
                    }
                    ltContent.Text = sbr.ToString();
                }
                else
                {
                    ltContent.Text = "<span style=\"color:red;\">暂时不存在记录</span>";
                }
            }
            else
            {
                ltContent.Text = "<span style=\"color:red;\">暂时不存在记录</span>";
            }
        }


        private string GetOneList(StudentOrderApplication soa)
        {
            // Each row works on its own string, because Replace returns a new string and leaves
            // the shared template unchanged.
            string listOneTemplate = template;
            if (studentOrder != null)
            {
                if (studentOrder.OrderState == OrderState.Succeed)
                {
                    listOneTemplate = listOneTemplate.Replace("{成交时间：2010-10-23}", "成交时间："+studentOrder.LastModified.ToShortDateString());
                }
                else
                {
                    listOneTemplate = listOneTemplate.Replace("{成交时间：2010-10-23}", string.Empty);
                }
                listOneTemplate = listOneTemplate.Replace("{ApplicationSNo}", soa.SerialNo.ToString());
                // The teacher is looked up by serial number once per application row.
                Teacher teacher = TeacherService.Instance().GetUserInfoBySarialNumber(soa.TeacherSerialNo);
                if (teacher != null)
                {
                    listOneTemplate = listOneTemplate.Replace("{ApplicationUserName}", Server.HtmlEncode(teacher.UserName));
                    listOneTemplate = listOneTemplate.Replace("{TeacherID}", teacher.ID.ToString());
                    listOneTemplate = listOneTemplate.Replace("{Collection}", CollectionService.Instance().GetCollectionUrl(teacher.UserName));
                    listOneTemplate = listOneTemplate.Replace("{NewMessage}", MessageService.Instance().GetNewMessageUrl(teacher.UserName));
                    listOneTemplate = listOneTemplate.Replace("{TeacherDetailUrlID}", teacher.ID.ToString());
                }
                else
                {
                    // An unknown teacher gets placeholder text, ID 0 and empty collection and
                    // message links.
                    listOneTemplate = listOneTemplate.Replace("{ApplicationUserName}", "未知");
                    listOneTemplate = listOneTemplate.Replace("{TeacherID}", "0");
                    listOneTemplate = listOneTemplate.Replace("{Collection}", "");
                    listOneTemplate = listOneTemplate.Replace("{NewMessage}", "");
                    listOneTemplate = listOneTemplate.Replace("{TeacherDetailUrlID}", "0");
                }
                teacher = null;
                listOneTemplate = listOneTemplate.Replace("{Title}", Server.HtmlEncode(soa.Title));
                listOneTemplate = listOneTemplate.Replace("{ApplicationCreateDate}", soa.CreateDate.ToShortDateString());
                listOneTemplate = listOneTemplate.Replace("{ApplicatoinState}", StudentOrderApplicationStateHelper.GetStudentOrderApplicationStateHelper(soa.StudentOrderApplicationState));
                // The detail link opens a popup through client script, passing the application ID.
                listOneTemplate = listOneTemplate.Replace("{applicationDetail}", "<a href=\"#rhis\" onclick=\"SMember_MyOrders.showWin('url','/Ajax/StudentOrderApplicatonDetail.aspx?ID=" + soa.ID + "','',480,0);\">【查看】</a>");

                // Once the order has succeeded, agree is never offered, and only applications that
                // are neither Succes nor Refuse keep a refuse link. Before that, every row gets
                // both links.
                if (studentOrder.OrderState == OrderState.Succeed)
                {
                    //已经成交
                    if (soa.StudentOrderApplicationState == StudentOrderApplicationState.Succes)
                    {
                        listOneTemplate = listOneTemplate.Replace("{AgreeDo}", string.Empty);
                        listOneTemplate = listOneTemplate.Replace("{RefuseDo}", string.Empty);
                    }
                    else if (soa.StudentOrderApplicationState == StudentOrderApplicationState.Refuse)
                    {
                        listOneTemplate = listOneTemplate.Replace("{AgreeDo}", string.Empty);
                        listOneTemplate = listOneTemplate.Replace("{RefuseDo}", string.Empty);
                    }
                    else
                    {
                        listOneTemplate = listOneTemplate.Replace("{AgreeDo}", string.Empty);
                        listOneTemplate = listOneTemplate.Replace("{RefuseDo}", "<a href=\"javascript:SMember_MyOrders.Refuse('{OrderID}','{ApplicationID}')\">拒绝</a>");
                    }
                }
                else
                {
                    //显示拒绝和同意
                    listOneTemplate = listOneTemplate.Replace("{AgreeDo}", "<a href=\"javascript:SMember_MyOrders.Agree('{OrderID}','{ApplicationID}');\">同意</a>");
                    listOneTemplate = listOneTemplate.Replace("{RefuseDo}", "<a href=\"javascript:SMember_MyOrders.Refuse('{OrderID}','{ApplicationID}')\">拒绝</a>");
                }
                // This must follow the AgreeDo and RefuseDo replacements, because those links
                // carry the {OrderID} and {ApplicationID} placeholders.
                listOneTemplate = listOneTemplate.Replace("{OrderID}", soa.OrderID.ToString());
                listOneTemplate = listOneTemplate.Replace("{ApplicationID}", soa.ID.ToString());
                return listOneTemplate;
            }
            else
            { return ""; }
        }


        private void DataFill(int currentPage)
        {
            string userCookie = UserService.Instance().GetUserIDCookies();
            // This local shadows the field and reads only view state, so Page_Load must already
            // have stored the query value.
            string orderID = Convert.ToString(this.ViewState["OrderID"]);
            int totalCount = 0;
            StudentOrderService service = StudentOrderService.Instance();
            // Single quotes in the ID are doubled before it goes into the query text, so "a'b"
            // becomes "a''b".
            IList applicationList = service.Find(" From StudentOrderApplication Where OrderID='" + orderID.Replace("'", "''") + "'", " Order By CreateDate Desc ", currentPage, PageSize, ref totalCount);

            // The labels update only when a list comes back, and totalCount sets the page count,
            // so 25 applications give 3 pages.
            if (applicationList != null)
            {
                BindList(applicationList);
                lblTotalRecord.Text = totalCount.ToString();
                lblPageInfo.Text = Math.Ceiling((double)totalCount / (double)PageSize).ToString();
                lblCurrentPage.Text = currentPage.ToString();
                txtJumpTo.Text = lblCurrentPage.Text;
                // As on the collection page, zero records give "0" here, so the pager buttons stay
                // enabled.
                if (lblPageInfo.Text == "1")
                {

                    lnkbtnFirstPage.Enabled = false;
                    lnkbtnUpPage.Enabled = false;
                    lnkbtnNextPage.Enabled = false;
                    lnkbtnLastPage.Enabled = false;
                }
                else
                {
                    lnkbtnFirstPage.Enabled = true;
                    lnkbtnUpPage.Enabled = true;
                    lnkbtnNextPage.Enabled = true;
                    lnkbtnLastPage.Enabled = true;
                }
            }
            else
            {
                ltContent.Text = "<span style=\"color:red;\">暂时不存在记录</span>";
            }
        }

        protected void btnFind_Click(object sender, EventArgs e)
        {
            DataFill(1);
        }

        protected void lnkbtnFirstPage_Click(object sender, EventArgs e)
        {
            DataFill(1);
        }

        protected void lnkbtnUpPage_Click(object sender, EventArgs e)
        {
            // The current page is read back from the label, and Previous on page 1 stays on page
            // 1.
            int currentPage = Convert.ToInt32(lblCurrentPage.Text);
            if (currentPage == 1)
            {
                DataFill(1);
            }
            else
            {
                DataFill(currentPage - 1);
            }
        }

        protected void lnkbtnNextPage_Click(object sender, EventArgs e)
        {

            int currentPage = Convert.ToInt32(lblCurrentPage.Text);
            // Next on the last page reloads it instead of going past the page count.
            if (currentPage == Convert.ToInt32(lblPageInfo.Text))
            {
                DataFill(currentPage);
            }
            else
            { DataFill(currentPage + 1); }
        }

        protected void lnkbtnLastPage_Click(object sender, EventArgs e)
        {

            DataFill(Convert.ToInt32(lblPageInfo.Text));
        }

        protected void btnGo_Click(object sender, EventArgs e)
        {
            if (Utility.Utility.IsNum(txtJumpTo.Text.Trim()))
            {
                int jumpTo = Convert.ToInt32(txtJumpTo.Text.Trim());
                // An out-of-range number only resets the box to the current page, and non-numeric
                // input loads page 1.
                if (jumpTo > Convert.ToInt32(lblPageInfo.Text) || jumpTo <= 0)
                {
                    txtJumpTo.Text = lblCurrentPage.Text;
                }
                else
                {
                    DataFill(jumpTo);
                }
            }
            else
            {
                DataFill(1);
            }
        }

        /// <summary>
        /// Reloads page 1, the same as btnFind_Click and lnkbtnFirstPage_Click.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            DataFill(1);
        }


    }
}
