/*
 * Lists news keywords in pages of 20, highest ID first, with first, previous, next and last links
 * and a jump-to box. DataFill is the single place that queries and binds. It asks
 * PersistenceService.Find for one page plus the total count, then writes the total, the page count
 * and the current page into labels. The navigation handlers read the current page and page count
 * back from those labels, so the labels carry the paging state across postbacks.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MIROVIA.Services;
using DomainModel.Entities;
using MIROVIA.AF.Persistence;
using Utility;
using MIROVIA.Enums;

public partial class Lanletia_NewsKeyword_index : System.Web.UI.Page
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.WebControls.DataList DL_NewsKeyword_List;
    protected System.Web.UI.WebControls.Label lblTotalRecord;
    protected System.Web.UI.WebControls.Label lblPageInfo;
    protected System.Web.UI.WebControls.Label lblCurrentPage;
    protected System.Web.UI.WebControls.LinkButton lnkbtnFirstPage;
    protected System.Web.UI.WebControls.LinkButton lnkbtnUpPage;
    protected System.Web.UI.WebControls.LinkButton lnkbtnNextPage;
    protected System.Web.UI.WebControls.LinkButton lnkbtnLastPage;
    protected System.Web.UI.WebControls.TextBox txtJumpTo;
    protected System.Web.UI.WebControls.Button btnGo;

    /// <summary>
    /// Rows per page, and also the divisor for the page count.
    /// </summary>
    private int PageSize = 20;
    protected void Page_Load(object sender, EventArgs e)
    {
        //第一次加载时绑定函数
        AdminUtility.CheckAdmin();
        if (!SystemAdminService.CheckAdminPower(AdminPowerType.新闻关键字管理))
        {
            Response.Redirect("err.htm");
        }
        if (!this.Page.IsPostBack)
        {
            DataFill(1);
        }
    }
    private void DataFill(int currentPage)
    {
        int recordCount = 0;
        string strHQL = "From NewsKeyword n ";
        string strOrder = " Order by n.ID desc";
        // recordCount is passed by ref and comes back as the total row count across all pages, not
        // just this one.
        System.Collections.IList newsKeyWordlist = PersistenceService.Instance().Find(currentPage, PageSize, ref recordCount, strHQL, null, strOrder);
        DL_NewsKeyword_List.DataSource = newsKeyWordlist;
        DL_NewsKeyword_List.DataBind();
        lblTotalRecord.Text = recordCount.ToString();
        // Rounds up: 41 records / 20 = 2.05 gives 3 pages, and 0 records gives 0.
        lblPageInfo.Text = Math.Ceiling((double)recordCount / PageSize).ToString();
        lblCurrentPage.Text = currentPage.ToString();
        txtJumpTo.Text = lblCurrentPage.Text;
        // With no rows or a single page, all four links are disabled. Otherwise all four are
        // enabled, even on the first or last page, and the click handlers keep the page in range
        // instead.
        if (DL_NewsKeyword_List.Items.Count == 0 || lblPageInfo.Text == "1")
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
        int currentpage = Convert.ToInt32(this.lblCurrentPage.Text);
        // On page 1 the list is simply reloaded at page 1.
        if (currentpage == 1)
        {
            DataFill(1);
        }
        else
        {
            DataFill(currentpage - 1);
        }
    }
    protected void lnkbtnNextPage_Click(object sender, EventArgs e)
    {
        int currentpage = Convert.ToInt32(this.lblCurrentPage.Text);
        // On the last page the list stays there and is re-queried.
        if (currentpage == Convert.ToInt32(this.lblPageInfo.Text))
        {
            DataFill(currentpage);
        }
        else
        {
            DataFill(currentpage + 1);
        }
    }
    protected void lnkbtnLastPage_Click(object sender, EventArgs e)
    {
        DataFill(Convert.ToInt32(lblPageInfo.Text));
    }
    protected void btnGo_Click(object sender, EventArgs e)
    {
        // A non-numeric entry falls back to page 1. An out-of-range number, such as 0 or one above
        // the page count, resets the box to the current page without re-querying.
        if (Utility.Utility.IsNum(this.txtJumpTo.Text.Trim()))
        {
            int pg = Convert.ToInt32(this.txtJumpTo.Text.Trim());
            if (pg > Convert.ToInt32(lblPageInfo.Text) || pg <= 0)
            {
                this.txtJumpTo.Text = lblCurrentPage.Text;
                return;
            }
            DataFill(pg);
        }
        else
        {
            DataFill(1);
        }
    }
}
