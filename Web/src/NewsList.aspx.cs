/*
 * Lists news items, newest first, 20 per page, as links to static News_{ID}.htm pages. Page_Load
 * sets SEO data and shows page 1. DataFill asks PersistenceService.Find for one page of News
 * ordered by ID descending, builds the list HTML and fills the pager labels. The navigation
 * handlers read the current page and page count from those labels, whose values survive postbacks.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MIROVIA.PageBase;

namespace Web
{
    public class NewsList : PageBase
    {
        /// <summary>
        /// The class is not partial, so controls are declared here and bound to the markup by
        /// matching ID.
        /// </summary>
        protected HtmlForm form1;
        protected Web.Controls.Top top;
        protected Web.Controls.Head head;
        protected Literal ltNewsList;
        protected Label lblTotalRecord;
        protected Label lblPageInfo;
        protected Label lblCurrentPage;
        protected LinkButton lnkbtnFirstPage;
        protected LinkButton lnkbtnUpPage;
        protected LinkButton lnkbtnNextPage;
        protected LinkButton lnkbtnLastPage;
        protected TextBox txtJumpTo;
        protected Button btnGo;
        protected Web.Controls.Right2 Right;
        protected Web.Controls.bottom Bottom;

        private int PageSize = 20;
        protected void Page_Load(object sender, EventArgs e)
        {
            //设置SEO
            MIROVIA.Services.SEOService.Instance().SetSEO(this.Page);

            if (!Page.IsPostBack)
            {
                DataFill(1);
            }
        }


        private void DataFill(int currentPage)
        {
            int RecordCount = 0;

            //资讯页面
            System.Collections.IList newsList = MIROVIA.AF.Persistence.PersistenceService.Instance().Find(currentPage, PageSize, ref RecordCount, " From News", null, " order by ID desc ");
            if (newsList == null)
            {
                Response.Write("系统异常-NewsList.aspx-54");
            }

            System.Text.StringBuilder outHtml = new System.Text.StringBuilder();
            if (newsList.Count > 0)
            {
                foreach (DomainModel.Entities.News item in newsList)
                {
                    // Each item links to its static page in a new window; for example, ID 42 links
                    // to "News_42.htm".
                    outHtml.AppendFormat("<li><a href=\"News_{0}.htm\" target=\"_blank\">{1}</a></li>", item.ID.ToString(), item.Title.ToString());
                }
            }

            this.ltNewsList.Text = outHtml.ToString();

            lblTotalRecord.Text = RecordCount.ToString();
            // The page count rounds up: 41 records give 2.05, which is shown as "3".
            lblPageInfo.Text = Math.Ceiling((Double)RecordCount / (double)PageSize).ToString();
            lblCurrentPage.Text = currentPage.ToString();
            txtJumpTo.Text = lblCurrentPage.Text;

            // An empty result or a single page disables all four navigation buttons; otherwise all
            // four are enabled, even on the first or last page.
            if (newsList.Count == 0 || lblPageInfo.Text == "1")//当只有一页时
            {
                //待上一页与待下一页翻页按钮
                lnkbtnFirstPage.Enabled = false;
                lnkbtnUpPage.Enabled = false;
                lnkbtnNextPage.Enabled = false;
                lnkbtnLastPage.Enabled = false;
            }
            else
            {
                //首页与上一页翻页按钮处理
                lnkbtnFirstPage.Enabled = true;
                lnkbtnUpPage.Enabled = true;

                //下一页与末页翻页按钮处理
                lnkbtnNextPage.Enabled = true;
                lnkbtnLastPage.Enabled = true;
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
            // On page 1, "previous" reloads page 1.
            int currentPage = System.Convert.ToInt32(lblCurrentPage.Text);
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
            int currentPage = System.Convert.ToInt32(lblCurrentPage.Text);
            // On the last page, "next" reloads the same page.
            if (currentPage == System.Convert.ToInt32(lblPageInfo.Text))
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
            DataFill(System.Convert.ToInt32(lblPageInfo.Text));
        }

        protected void btnGo_Click(object sender, EventArgs e)
        {
            // Text that is not a number returns to page 1. A number outside 1 to the page count
            // only restores the box and loads nothing.
            if (Utility.Utility.IsNum(txtJumpTo.Text.Trim()))
            {
                int currentPage = System.Convert.ToInt32(txtJumpTo.Text.Trim());
                if (currentPage > System.Convert.ToInt32(lblPageInfo.Text) || currentPage <= 0)
                {
                    txtJumpTo.Text = lblCurrentPage.Text;
                    return;
                }
                DataFill(currentPage);
                return;
            }
            DataFill(1);
        }

        /// <summary>
        /// Does the same as the first-page link: it reloads page 1.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            DataFill(1);
        }


    }
}
