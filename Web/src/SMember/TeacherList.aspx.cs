/*
 * Lists registered teachers for a signed-in member, ten per page, newest registration first, in a
 * repeater with first, previous, next, last and jump-to pager controls. Page_Load checks the user
 * ID cookie on first load and then binds page 1 through DataFill. Every pager handler reads the
 * current page and the page count back from the labels DataFill wrote, so those labels are the
 * only paging state kept between postbacks.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MIROVIA.Services;
using Utility;

namespace Web.SMember
{
    public partial class TeacherList : System.Web.UI.Page
    {
        protected string _Title = ConfigData.Title;
        /// <summary>
        /// Rows per page; DataFill divides the total record count by it to get the page count shown
        /// in lblPageInfo.
        /// </summary>
        private int PageSize = 10;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                // An empty user ID cookie means the user is not signed in, so the script alert
                // redirects to the home page and return skips binding.
                if (string.IsNullOrEmpty(UserService.Instance().GetUserIDCookies()))
                {
                    Jscript.AlertAndRedirect("您 未登录或长时间未操作，请重新登录！", "/Default.aspx");
                    return;
                }
                DataFill(1);
            }
        }
        private void DataFill(int currentPage)
        {
            int totalRecordCount = 0;
            // The where clause is a single space, so every teacher matches; totalRecordCount is
            // filled by reference with the count of all matching rows, not only this page.
            System.Collections.IList list = TeacherService.Instance().Find(currentPage, PageSize, ref totalRecordCount, " ", " Order By RegisterDate Desc ");

            if (list != null)
            {
                rptTeacherList.DataSource = list;
                rptTeacherList.DataBind();
                this.lblTotalRecord.Text = totalRecordCount.ToString();
                // The page count rounds up: 25 records at 10 per page gives Ceiling(2.5) = 3.
                lblPageInfo.Text = Math.Ceiling((double)totalRecordCount / (double)PageSize).ToString();
                this.lblCurrentPage.Text = currentPage.ToString();
                this.txtJumpTo.Text = this.lblCurrentPage.Text;
                // Paging buttons are disabled when nothing was bound or when there is exactly one
                // page.
                if (rptTeacherList.Items.Count == 0 || lblPageInfo.Text == "1")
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
            int currentPage = Convert.ToInt32(this.lblCurrentPage.Text);
            if (currentPage == 1)
                DataFill(1);
            else
                DataFill(currentPage - 1);
        }
        protected void lnkbtnNextPage_Click(object sender, EventArgs e)
        {
            int currentPage = Convert.ToInt32(this.lblCurrentPage.Text);
            // On the last page the same page is bound again instead of stepping past the page
            // count.
            if (currentPage == Convert.ToInt32(lblPageInfo.Text))
                DataFill(currentPage);
            else
                DataFill(currentPage + 1);
        }
        protected void lnkbtnLastPage_Click(object sender, EventArgs e)
        {
            DataFill(Convert.ToInt32(lblPageInfo.Text));
        }
        protected void btnGo_Click(object sender, EventArgs e)
        {
            // Non-numeric input rebinds page 1. A number outside 1..page count only restores the
            // box to the current page and leaves the grid unchanged.
            if (!Utility.Utility.IsNum(this.txtJumpTo.Text.Trim()))
            {
                DataFill(1);
                return;
            }
            int pageIndex = Convert.ToInt32(this.txtJumpTo.Text.Trim());
            if (pageIndex > Convert.ToInt32(lblPageInfo.Text) || pageIndex <= 0)
            {
                this.txtJumpTo.Text = lblCurrentPage.Text;
                return;
            }
            DataFill(pageIndex);
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            DataFill(1);
        }

        /// <summary>
        /// Null, or the text "true" in any case after trimming, gives the male label; any other
        /// value gives the female label.
        /// </summary>
        public string GetGenderName(object boolstr)
        {
            if (boolstr != null)
            {
                if(boolstr.ToString().ToLower().Trim()=="true")
                {
                   return "男";
                }
                else 
                {
                    return "女";
                }
            }
            else 
            {
                return "男";
            }

        }
    }
}
