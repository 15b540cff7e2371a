/*
 * Lists the current teacher's student orders that have OrderState 2, newest first, and pages
 * through them. Page_Load checks the teacher login once, on the first request, and shows page 1.
 * Each navigation handler reads the current and total page numbers back from lblCurrentPage and
 * lblPageInfo, which keep their text across postbacks, and calls DataFill with the target page.
 * DataFill is the only place the query runs, and the only place those labels and the pager links'
 * enabled state are set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MIROVIA.Services;
using DomainModel.Entities;
using Utility;
using MIROVIA.AF.Persistence;
using MIROVIA.Enums;

namespace Web.Member
{
    public partial class MySuccesOrders : System.Web.UI.Page
    {
        protected string _Title = ConfigData.Title;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // This check runs only on the first GET; postbacks from the pager rely on the
                // GetCurrentUser check inside DataFill.
                if (!TeacherService.Instance().CheckTeacherUser())
                {
                    Jscript.AlertAndRedirect("请登录！", UserService.Instance().GetGoToLoginUrl(Request.Url.ToString()));
                    return;
                }
                DataFill(1); 
            }
        }

        /// <summary>
        /// Runs the paged query for a 1-based currentPage and rebinds the repeater. Find fills
        /// records through ref with the total number of matches, not just this page's rows.
        /// </summary>
        private void DataFill(int currentPage)
        {
            Teacher teacher = TeacherService.Instance().GetCurrentUser();
            if (teacher == null)
            {
                Jscript.AlertAndRedirect("您未登录，请重新登录", UserService.Instance().GetGoToLoginUrl(Request.Url.ToString()));
                return;
            }

            int records = 0;
            StudentOrderService orderService = StudentOrderService.Instance();
            // Prefixing "" turns a null SarialNumber into an empty string, and doubling each
            // single quote keeps the value inside the quoted literal in the query text.
            IList orders = orderService.Find(" From StudentOrder o Where 1=1 and o.OrderState = 2 and o.StudentOrderApplication.TeacherSerialNo='" + ("" + teacher.SarialNumber).Replace("'", "''") + "' ", " Order By o.CreateDate Desc ", currentPage, PageSize, ref  records);
            // When Find returns null, the repeater, labels and links keep whatever they showed
            // before.
            if (orders != null)
            {
                rptStudentOrders.DataSource = orders;
                rptStudentOrders.DataBind();
                lblTotalRecord.Text = records.ToString();
                // The page count rounds up: 23 records at PageSize 10 gives 2.3, shown as 3. Zero
                // records gives "0".
                lblPageInfo.Text = Math.Ceiling((double)records / (double)PageSize).ToString();
                lblCurrentPage.Text = currentPage.ToString();
                // Resets the jump box to the page now shown, so btnGo starts from it.
                txtJumpTo.Text = lblCurrentPage.Text;


                // With no rows or only one page, all four links are disabled. Otherwise all four
                // are enabled, even First and Prev on page 1, which is why the Prev and Next
                // handlers clamp.
                if (rptStudentOrders.Items.Count == 0 || lblPageInfo.Text == "1")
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
        }


        /// <summary>
        /// The query takes no input from the form, so this only reloads page 1.
        /// </summary>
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
            int currentPage = Convert.ToInt32(lblCurrentPage.Text);
            // Stays on page 1 instead of asking for page 0.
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
            // On the last page, reloads the same page instead of moving past the total.
            if (currentPage == Convert.ToInt32(lblPageInfo.Text))
            {
                DataFill(currentPage);
            }
            else
            {
                DataFill(currentPage + 1);
            }
        }

        protected void lnkbtnLastPage_Click(object sender, EventArgs e)
        {
            // lblPageInfo holds the total page count, which is also the number of the last page.
            DataFill(Convert.ToInt32(lblPageInfo.Text));
        }

        /// <summary>
        /// Input that is not a number goes to page 1. A number outside the range 1 to the total is
        /// refused: the current page number is put back in the box and nothing reloads.
        /// </summary>
        protected void btnGo_Click(object sender, EventArgs e)
        {
            if (Utility.Utility.IsNum(txtJumpTo.Text.Trim()))
            {
                int pageNo = Convert.ToInt32(txtJumpTo.Text.Trim());
                if (pageNo > Convert.ToInt32(lblPageInfo.Text) || pageNo <= 0)
                {
                    txtJumpTo.Text = lblCurrentPage.Text;
                }
                else
                {
                    DataFill(pageNo);
                }
            }
            else
            {
                DataFill(1);
            }
        }

        /// <summary>
        /// Rows per page, used both as the query's page size and as the divisor for the page count.
        /// </summary>
        private int PageSize = 10;

        protected void Button1_Click(object sender, EventArgs e)
        {
            DataFill(1);
        }

        /// <summary>
        /// A null value returns a fixed unknown-state label; any other value is passed to
        /// OrderStateHelper as a string.
        /// </summary>
        protected string GetOrderState(object orderState)
        {
            if (orderState == null)
            {
                return "未知状态";
            }
            return OrderStateHelper.GetOrderStateName(orderState.ToString());
        }
    }
}
