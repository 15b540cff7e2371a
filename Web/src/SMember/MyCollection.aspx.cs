/*
 * Lists the current student's collections twenty per page with a pager. DataFill fetches one page
 * from CollectionService and renders it into a literal through BindList. It also writes the total
 * count, page count and current page into labels. The pager handlers read those labels back to
 * work out the next page, so the labels carry the paging state between postbacks.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Web.SMember
{
    public class MyCollection : System.Web.UI.Page
    {
        protected Literal ltMyCollection;
        protected Label lblTotalRecord;
        protected Label lblPageInfo;
        protected Label lblCurrentPage;
        protected LinkButton lnkbtnFirstPage;
        protected LinkButton lnkbtnUpPage;
        protected LinkButton lnkbtnNextPage;
        protected LinkButton lnkbtnLastPage;
        protected TextBox txtJumpTo;
        protected Button btnGo;

        protected string _Title = ConfigData.Title;
        /// <summary>
        /// The page count shown is RecordCount / PageSize rounded up, so 45 records give 3 pages.
        /// </summary>
        private int PageSize = 20;
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                DataFill(1);
            }
        }

        private void DataFill(int currentPage)
        {
            //学生
            DomainModel.Entities.Student user = MIROVIA.Services.StudentService.Instance().GetCurrentUser();
            // The student is used only for this login check, and GetCollections is called without
            // it.
            if (user == null)
            {
                Utility.Jscript.AlertAndRedirect("您未登录，请重新登录", MIROVIA.Services.UserService.Instance().GetGoToLoginUrl(Request.Url.ToString()));
            }

            int RecordCount = 0;

            // RecordCount comes back by ref as the total across all pages, not the size of this
            // page.
            var list = MIROVIA.Services.CollectionService.Instance().GetCollections(currentPage, PageSize, ref RecordCount);
            if (list != null)
            {
                ltMyCollection.Text = MIROVIA.Services.CollectionService.Instance().BindList(list);

                lblTotalRecord.Text = RecordCount.ToString();
                lblPageInfo.Text = Math.Ceiling((Double)RecordCount / (double)PageSize).ToString();
                lblCurrentPage.Text = currentPage.ToString();
                txtJumpTo.Text = lblCurrentPage.Text;

                // The test compares label text. With zero records Math.Ceiling gives "0", so the
                // else branch runs and all buttons stay enabled.
                if (lblPageInfo.Text == "1")//当只有一页时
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
            else
            {
                ltMyCollection.Text = string.Empty;
            }
        }


        protected void btnFind_Click(object sender, System.EventArgs e)
        {
            DataFill(1);
        }
        protected void lnkbtnFirstPage_Click(object sender, System.EventArgs e)
        {
            DataFill(1);
        }

        protected void lnkbtnUpPage_Click(object sender, System.EventArgs e)
        {
            // Previous on page 1 reloads page 1 instead of asking for page 0.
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
        protected void lnkbtnNextPage_Click(object sender, System.EventArgs e)
        {
            int currentPage = System.Convert.ToInt32(lblCurrentPage.Text);
            // Next on the last page reloads that page, so page 3 of 3 stays on 3.
            if (currentPage == System.Convert.ToInt32(lblPageInfo.Text))
            {
                DataFill(currentPage);
            }
            else
            {
                DataFill(currentPage + 1);
            }
        }
        protected void lnkbtnLastPage_Click(object sender, System.EventArgs e)
        {
            // The last page number comes from the page-count label, so with zero records this
            // calls DataFill(0).
            DataFill(System.Convert.ToInt32(lblPageInfo.Text));
        }

        protected void btnGo_Click(object sender, System.EventArgs e)
        {
            // An out-of-range number restores the box to the current page without reloading, and
            // non-numeric input loads page 1.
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
    }
}
