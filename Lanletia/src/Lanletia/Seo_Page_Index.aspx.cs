/*
 * Lists SEO records 20 to a page, newest first, for admins holding the SEO管理 power, with GetUrl
 * turning each stored page path into a link. DataFill queries through SEOService.Find and writes
 * the total, page count and current page into labels, which are the only paging state. The
 * navigation handlers read those labels back on postback and call DataFill with the target page.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MIROVIA.Enums;
using System.Collections.Generic;

namespace Lanletia
{
    public partial class Seo_Page_Index : System.Web.UI.Page
    {
        /// <summary>
        /// Rows per page and the divisor for the page count; for example, 45 records / 20 rounds up
        /// to 3 pages.
        /// </summary>
        private int pageSize =20;
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminUtility.CheckAdmin();
            if (!MIROVIA.Services.SystemAdminService.CheckAdminPower(AdminPowerType.SEO管理))
            {
                Response.Redirect("err.htm");
            }
            if (!this.Page.IsPostBack)
            {

                DataFill(1);


            }
        }
        /// <summary>
        /// 生成页面链接
        /// </summary> 
        protected string GetUrl(object pageUrl)
        {
            // A null value yields no link at all.
            if (null == pageUrl)
            {
                return string.Empty;
            }
            // The stored value is appended to ConfigData.WebUrl for the href, while the link text
            // stays the raw stored value; the link opens in a new window.
            var url = ConfigData.WebUrl + pageUrl;
            return string.Format("<a href=\"{0}\" target=\"_blank\">{1}</a>", url, pageUrl);
        }


        private void DataFill(int currentPage)
        {
            int totalRecords = 0;
            string str = string.Empty;
            // Every SEO row is listed with no filter appended, ordered by ID descending.
            str = "From SEO S Where 1=1 ";
            string orderBy = " Order By S.ID desc";
            // SEOService.Find takes the query and order first and the page arguments after them,
            // and it sets totalRecords through ref.
            IList objSEOList = MIROVIA.Services.SEOService.Instance().Find(str, orderBy, currentPage, pageSize, ref totalRecords);
            DL_SEO_List.DataSource = objSEOList;
            DL_SEO_List.DataBind();

            this.lblTotalRecord.Text = totalRecords.ToString();
            this.lblPageInfo.Text = Math.Ceiling((double)totalRecords / (double)pageSize).ToString();
            this.lblCurrentPage.Text = currentPage.ToString();
            this.txtJumpTo.Text = this.lblCurrentPage.Text;
            // Zero rows or a single page disables all navigation links; with zero rows lblPageInfo
            // is "0", which the Items check covers.
            if (DL_SEO_List.Items.Count == 0 || this.lblPageInfo.Text == "1")  // 只有一页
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
            if (currentPage == 1)
            {
                DataFill(1);
                return;
            }
            else
                DataFill(currentPage - 1);

        }
        protected void lnkbtnNextPage_Click(object sender, EventArgs e)
        {
            int currentPage = Convert.ToInt32(lblCurrentPage.Text);
            // On the last page, Next reloads the same page instead of moving past the page count.
            if (currentPage == Convert.ToInt32(lblPageInfo.Text))
            {
                DataFill(currentPage);
                return;
            }
            else
                DataFill(currentPage + 1);
        }
        protected void lnkbtnLastPage_Click(object sender, EventArgs e)
        {
            DataFill(Convert.ToInt32(lblPageInfo.Text));
        }
        protected void btnGo_Click(object sender, EventArgs e)
        {
            if (Utility.Utility.IsNum(txtJumpTo.Text.Trim()))
            {
                int pageNumber = Convert.ToInt32(txtJumpTo.Text.Trim());
                // Pages outside 1 to the page count restore the box to the current page and skip
                // the reload.
                if (pageNumber > Convert.ToInt32(lblPageInfo.Text) || pageNumber <= 0)
                {
                    txtJumpTo.Text = lblCurrentPage.Text;
                    return;
                }
                else
                    DataFill(pageNumber);
            }
            else
                DataFill(1);

        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            DataFill(1);
        }
    }
}
