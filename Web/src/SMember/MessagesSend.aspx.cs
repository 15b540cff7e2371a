/*
 * Shows the logged-in student's sent messages in pages of 20. DataFill loads one page through
 * GetSendMessages, which also returns the total count, and writes the total, the page count and
 * the current page into labels. On postback, the paging handlers read these labels back to pick
 * the next page, so the labels are the only record of the user's position.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MIROVIA.Services;
using HT.DNTRequest;
using System.Collections;
using System.Collections.Generic;
using DomainModel.Entities;
using Utility;


namespace Web.SMember
{
    public partial class MessagesSend :System.Web.UI.Page
    {
        protected string _Title = ConfigData.Title;
        /// <summary>
        /// Page count is derived from this: 45 records give ceiling(45/20) = 3 pages.
        /// </summary>
        private int PageSize = 20;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                if (StudentService.Instance().GetCurrentUser() == null)
                {
                    Utility.Jscript.AlertAndRedirect("请登录！", UserService.Instance().GetGoToLoginUrl(Request.Url.ToString()));
                    return;
                }
                DataFill(1);                
            }

        }
        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="currentPage"></param>
        private void DataFill(int currentPage)
        {
            Student student = StudentService.Instance().GetCurrentUser();
            if (student == null)
            {
                Utility.Jscript.AlertAndRedirect("您未登录，请重新登录", UserService.Instance().GetGoToLoginUrl(Request.Url.ToString()));
            }

            int totalRecord = 0;
            // The service sets totalRecord through the ref parameter while returning the current
            // page.
            IList msgs = MessageService.Instance().GetSendMessages(student.ID.ToString(), currentPage, PageSize, ref totalRecord);
            if (msgs != null)
            {
                ltMessages.Text = MessageService.Instance().BindList(msgs);
                lblTotalRecord.Text = totalRecord.ToString();
                // Zero records give "0" here, which isn't "1", so the branch below enables the
                // paging buttons.
                lblPageInfo.Text = Math.Ceiling((double)totalRecord / (double)PageSize).ToString();
                lblCurrentPage.Text = currentPage.ToString();
                txtJumpTo.Text = lblCurrentPage.Text;
                // The buttons are turned off only when there is exactly one page, tested as the
                // text just formatted above.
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
                ltMessages.Text = string.Empty;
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
            int currentPage = Convert.ToInt32(lblCurrentPage.Text);
            // On page 1 the previous button reloads page 1 instead of going to page 0.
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
            // On the last page the next button reloads that same page.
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
            // The page count is also the number of the last page.
            DataFill(Convert.ToInt32(lblPageInfo.Text));
        }
        protected void btnGo_Click(object sender, EventArgs e)
        {
            // Non-numeric input reloads page 1. A number outside 1 to the page count only resets
            // the box to the current page, without reloading.
            if (Utility.Utility.IsNum(txtJumpTo.Text.Trim()))
            {
                int currentP = Convert.ToInt32(txtJumpTo.Text.Trim());
                if (currentP > Convert.ToInt32(lblPageInfo.Text) || currentP <= 0)
                {
                    txtJumpTo.Text = lblCurrentPage.Text;
                }
                else
                {
                    DataFill(currentP);
                }
            }
            else
            {
                DataFill(1);
            }
        }

    
    }
}
