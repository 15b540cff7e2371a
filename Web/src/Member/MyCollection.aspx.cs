/*
 * Shows the current teacher's collections as a list of 20 items per page. Page_Load rejects anyone
 * who is not a teacher and shows page 1. DataFill gets one page and the total count from
 * CollectionService and renders the list as HTML. It also writes the total, page count and current
 * page into labels. Those labels keep their values across postbacks, and every navigation handler
 * reads the current page and page count from them to pick the next page.
 */
using System;
using System.Collections;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DomainModel.Entities;
using MIROVIA.Services;
using Utility;

namespace Web.Member
{
    public partial class MyCollection : System.Web.UI.Page
    {
        protected string _Title = ConfigData.Title;
        private int PageSize = 20;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // This check runs only on first load; navigation postbacks rely on DataFill's own
                // check of the current teacher.
                if (!TeacherService.Instance().CheckTeacherUser())
                {
                    Jscript.AlertAndRedirect("请登录！", UserService.Instance().GetGoToLoginUrl(this.Request.Url.ToString()));
                    return;
                }
                DataFill(1);
            }
        }
        /// <summary>
        /// 绑定列表
        /// </summary>
        /// <param name="currentPage"></param>
        private void DataFill(int currentPage)
        {
            DomainModel.Entities.Teacher teacher = TeacherService.Instance().GetCurrentUser();
            if (teacher == null)
            {
                Jscript.AlertAndRedirect("您未登录，请重新登录", UserService.Instance().GetGoToLoginUrl(this.Request.Url.ToString()));
            }
            int totalRecord = 0;
            // totalRecord is filled through ref with the full count across all pages, which the
            // page count below needs.
            IList list = CollectionService.Instance().GetCollections(currentPage, PageSize, ref totalRecord);
            if (list != null)
            {
                ltMyCollection.Text = CollectionService.Instance().BindList(list);
                lblTotalRecord.Text = totalRecord.ToString();
                // The page count rounds up: 45 records at 20 per page is 2.25, shown as "3".
                lblPageInfo.Text = Math.Ceiling((double)totalRecord / (double)PageSize).ToString();
                lblCurrentPage.Text = currentPage.ToString();
                txtJumpTo.Text = lblCurrentPage.Text;
                // The page count is compared as text, so all four navigation buttons are disabled
                // only when the label reads exactly "1".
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
                // A null list clears the items but leaves the labels from the previous render in
                // place.
                ltMyCollection.Text = string.Empty;
            }
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnFind_Click(object sender, EventArgs e)
        {
            DataFill(1);
        }
        /// <summary>
        /// 首页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lnkbtnFirstPage_Click(object sender, EventArgs e)
        {
            DataFill(1);
        }
        /// <summary>
        /// 上一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lnkbtnUpPage_Click(object sender, EventArgs e)
        {
            // On page 1, "previous" reloads page 1 instead of going to page 0.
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
        /// <summary>
        /// 下一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lnkbtnNextPage_Click(object sender, EventArgs e)
        {
            int currentPage = Convert.ToInt32(lblCurrentPage.Text);
            // On the last page, "next" reloads the same page.
            if (currentPage == Convert.ToInt32(lblPageInfo.Text))
            {
                DataFill(currentPage);
            }
            else
            {
                DataFill(currentPage + 1);
            }
        }
        /// <summary>
        /// 末页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lnkbtnLastPage_Click(object sender, EventArgs e)
        {
            DataFill(Convert.ToInt32(lblPageInfo.Text));
        }
        /// <summary>
        /// 转到指定页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnGo_Click(object sender, EventArgs e)
        {
            // Text that is not a number returns to page 1. A number outside 1 to the page count
            // only restores the box to the current page and loads nothing.
            if (Utility.Utility.IsNum(txtJumpTo.Text.Trim()))
            {
                int tonum = Convert.ToInt32(txtJumpTo.Text.Trim());
                if (tonum > Convert.ToInt32(lblPageInfo.Text) || tonum <= 0)
                {
                    txtJumpTo.Text = lblCurrentPage.Text;
                }
                else
                {
                    DataFill(tonum);
                }
            }
            else
            {
                DataFill(1);
            }
        }
    }
}
