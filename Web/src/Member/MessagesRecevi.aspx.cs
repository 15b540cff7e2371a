/*
 * Shows the signed-in teacher's received messages, 20 per page. Page_Load checks the teacher login
 * on the first load and renders page 1. Every paging control then calls DataFill with a page
 * number. DataFill asks MessageService for that page and the total count, renders the rows as HTML
 * into a Literal, and writes the total, the page count and the current page into labels. Later
 * clicks read those labels back as their only paging state, which works because Label text
 * survives postbacks through view state.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Caching;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
namespace Web.Member
{
    public partial class MessagesRecevi : System.Web.UI.Page
    {
        protected string _Title = ConfigData.Title;
        protected void Page_Load(object sender, EventArgs e)
        {
            // The login check and the first fill run only on the initial request. Postbacks are
            // handled by the button handlers, and DataFill checks the user again.
            if (!this.Page.IsPostBack)
            {
                if (!MIROVIA.Services.TeacherService.Instance().CheckTeacherUser())
                {
                    Utility.Jscript.AlertAndRedirect("请登录！", MIROVIA.Services.UserService.Instance().GetGoToLoginUrl(Request.Url.ToString()));
                    return;

                }
                else
                {
                    //默认加载

                    DataFill(1);

                }


            }
        }

        #region DataFill 绑定数据

        /// <summary>
        /// Rows per page, and also the divisor for the page count shown in lblPageInfo.
        /// </summary>
        private int PageSize = 20;
        private void DataFill(int currentPage)
        {
            DomainModel.Entities.Teacher ui = MIROVIA.Services.TeacherService.Instance().GetCurrentUser();
            if (ui == null)
            {
                Utility.Jscript.AlertAndRedirect("您未登录，请重新登录", MIROVIA.Services.UserService.Instance().GetGoToLoginUrl(Request.Url.ToString()));
                return;
            }
            int totalCount = 0;
            // totalCount comes back by reference and holds the number of all received messages,
            // not only the ones on this page.
            System.Collections.IList lists = MIROVIA.Services.MessageService.Instance().GetReceivMessages(ui.ID.ToString(),currentPage, PageSize, ref totalCount); 
            if (lists != null)
            {
                this.ltMessages.Text = MIROVIA.Services.MessageService.Instance().BindList(lists);

                lblTotalRecord.Text = totalCount.ToString();
                // The page count is rounded up: 45 messages with PageSize 20 give 2.25, which is
                // shown as 3. A count of 0 gives 0.
                lblPageInfo.Text = (Math.Ceiling((double)totalCount / (double)PageSize)).ToString();
                lblCurrentPage.Text = currentPage.ToString();
                this.txtJumpTo.Text = lblCurrentPage.Text;
                // The four navigation links are disabled only when the page-count label reads
                // exactly 1.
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
                // A null list clears the rows but leaves the labels from the previous render
                // unchanged.
                this.ltMessages.Text = string.Empty;
            }


        }
        #endregion

        #region Button 事件
        protected void btnFind_Click(object sender, EventArgs e)
        {
            this.DataFill(1);
        }
        #endregion

        #region LinkButtonClick


        protected void lnkbtnFirstPage_Click(object sender, EventArgs e)
        {
            this.DataFill(1);
        }

        protected void lnkbtnUpPage_Click(object sender, EventArgs e)
        {
            // The current page is parsed from the label written by the last DataFill. On page 1
            // this link reloads page 1 instead of asking for page 0.
            int currentPage = Convert.ToInt32(lblCurrentPage.Text);
            if (currentPage == 1)
            {
                this.DataFill(1);

            }
            else
            {
                this.DataFill(currentPage - 1);
            }
        }

        protected void lnkbtnNextPage_Click(object sender, EventArgs e)
        {
            int currentPage = Convert.ToInt32(lblCurrentPage.Text);
            // On the last page this link reloads the same page instead of moving past the count in
            // lblPageInfo.
            if (currentPage == Convert.ToInt32(lblPageInfo.Text))
            {
                this.DataFill(currentPage);
            }
            else
            {
                this.DataFill(currentPage + 1);
            }

        }

        protected void lnkbtnLastPage_Click(object sender, EventArgs e)
        {
            this.DataFill(Convert.ToInt32(lblPageInfo.Text));

        }

        protected void btnGo_Click(object sender, EventArgs e)
        {
            if (Utility.Utility.IsNum(this.txtJumpTo.Text.Trim()))//是否为数字
            {
                int JumpToPageIndex = Convert.ToInt32(txtJumpTo.Text.Trim());
                // An out-of-range number, such as 5 when there are 3 pages, or 0, restores the box
                // to the current page and does not reload. Text that is not a number falls back to
                // page 1.
                if (JumpToPageIndex > Convert.ToInt32(lblPageInfo.Text) || JumpToPageIndex <= 0)
                {
                    this.txtJumpTo.Text = lblCurrentPage.Text;
                    return;
                }
                this.DataFill(JumpToPageIndex);
            }
            else
            {
                this.DataFill(1);
            }

        }
        #endregion
    }
}
