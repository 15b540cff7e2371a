/*
 * Pages through the received messages of the logged-in student, twenty per page. DataFill is the
 * single path that loads a page. It reads the current student, fetches that page with the total
 * count and renders the list through MessageService.BindList. It also stores the page count and
 * current page in labels. The pager links and the jump box read those labels back on postback, so
 * the labels hold the paging state and must be filled before any of those handlers runs.
 */
namespace Web.SMember
{
    using DomainModel.Entities;
    using MIROVIA.Services;
    using System;
    using System.Collections;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using Utility;

    public class MessagesRecevi : Page
    {
        protected Button btnGo;
        protected Label lblCurrentPage;
        protected Label lblPageInfo;
        protected Label lblTotalRecord;
        protected Literal ltMessages;
        protected LinkButton lnkbtnFirstPage;
        protected LinkButton lnkbtnLastPage;
        protected LinkButton lnkbtnNextPage;
        protected LinkButton lnkbtnUpPage;
        private int PageSize = 20;
        protected string _Title = ConfigData.Title;
        protected TextBox txtJumpTo;

        protected void btnFind_Click(object sender, EventArgs e)
        {
            this.DataFill(1);
        }

        protected void btnGo_Click(object sender, EventArgs e)
        {
            if (Utility.IsNum(this.txtJumpTo.Text.Trim()))
            {
                int pageIndex = Convert.ToInt32(this.txtJumpTo.Text.Trim());
                // A number past the last page, or zero or less, only restores the box to the
                // current page without reloading. Non-numeric input falls through to page 1.
                if ((pageIndex > Convert.ToInt32(this.lblPageInfo.Text)) || (pageIndex <= 0))
                {
                    this.txtJumpTo.Text = this.lblCurrentPage.Text;
                }
                else
                {
                    this.DataFill(pageIndex);
                }
            }
            else
            {
                this.DataFill(1);
            }
        }

        private void DataFill(int currentPage)
        {
            Student student = StudentService.Instance().GetCurrentUser();
            // Checked here as well because postbacks bypass the login check in Page_Load.
            if (student == null)
            {
                Jscript.AlertAndRedirect("您未登录，请重新登录", UserService.Instance().GetGoToLoginUrl(HttpContext.Current.Request.Url.ToString()));
                return;
            }
            int count = 0;
            IList receivMessages = MessageService.Instance().GetReceivMessages(student.ID.ToString(), currentPage, this.PageSize, ref count);
            if (receivMessages != null)
            {
                this.ltMessages.Text = MessageService.Instance().BindList(receivMessages);
                this.lblTotalRecord.Text = count.ToString();
                // The page count is the ceiling of the total over PageSize: 45 messages give 3
                // pages, 40 give 2.
                this.lblPageInfo.Text = Math.Ceiling((double)count / (double)this.PageSize).ToString();
                this.lblCurrentPage.Text = currentPage.ToString();
                this.txtJumpTo.Text = this.lblCurrentPage.Text;
                // With exactly one page all four pager links are disabled. Any other value enables
                // all of them, and the click handlers stop at the first and last page.
                if (this.lblPageInfo.Text == "1")
                {
                    this.lnkbtnFirstPage.Enabled = false;
                    this.lnkbtnUpPage.Enabled = false;
                    this.lnkbtnNextPage.Enabled = false;
                    this.lnkbtnLastPage.Enabled = false;
                }
                else
                {
                    this.lnkbtnFirstPage.Enabled = true;
                    this.lnkbtnUpPage.Enabled = true;
                    this.lnkbtnNextPage.Enabled = true;
                    this.lnkbtnLastPage.Enabled = true;
                }
            }
            else
            {
                // A null result clears only the list; the pager labels keep the values of the
                // previous page.
                this.ltMessages.Text = string.Empty;
            }
        }

        protected void lnkbtnFirstPage_Click(object sender, EventArgs e)
        {
            this.DataFill(1);
        }

        protected void lnkbtnLastPage_Click(object sender, EventArgs e)
        {
            this.DataFill(Convert.ToInt32(this.lblPageInfo.Text));
        }

        protected void lnkbtnNextPage_Click(object sender, EventArgs e)
        {
            int currentPage = Convert.ToInt32(this.lblCurrentPage.Text);
            // On the last page Next reloads the same page instead of going past it; Up does the
            // same on page 1.
            if (currentPage == Convert.ToInt32(this.lblPageInfo.Text))
            {
                this.DataFill(currentPage);
            }
            else
            {
                this.DataFill(currentPage + 1);
            }
        }

        protected void lnkbtnUpPage_Click(object sender, EventArgs e)
        {
            int currentPage = Convert.ToInt32(this.lblCurrentPage.Text);
            if (currentPage == 1)
            {
                this.DataFill(1);
            }
            else
            {
                this.DataFill(currentPage - 1);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                if (StudentService.Instance().GetCurrentUser() == null)
                {
                    Jscript.AlertAndRedirect("请登录！", UserService.Instance().GetGoToLoginUrl(base.Request.Url.ToString()));
                }
                else
                {
                    this.DataFill(1);
                }
            }
        }
    }
}
