/*
 * Shows the "EducationDegree" records to admins who hold the 学历管理 power, 20 per page, in the
 * DL_SystemAdmin_List control. Anyone without the power is redirected to err.htm before any data
 * is bound. DataFill is the only place that queries and fills the list and pager labels; the
 * navigation handlers just choose a page number from the values those labels carry across
 * postbacks and call it.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Utility;
using System.Collections.Generic;
using MIROVIA.Services;
using MIROVIA.Enums;
using DomainModel.Entities;
using MIROVIA.AF.Persistence;


/// <summary>
/// 学历列表
/// </summary>
public partial class Lanletia_EducationDegree_Index : System.Web.UI.Page
{
    #region 属性
    /// <summary>
    /// Page size used both for the query and for the page-count calculation.
    /// </summary>
    private int PageSize = 20; //假设每面20条
    #endregion

    #region 初始化
    protected void Page_Load(object sender, EventArgs e)
    {
        AdminUtility.CheckAdmin();
        if (!SystemAdminService.CheckAdminPower(AdminPowerType.学历管理))
        {
           Response.Redirect("err.htm");
        }
        if (!Page.IsPostBack)
        {
            DataFill(1);
        }
    }
    #endregion

    #region 数据绑定
    private void DataFill(int currentPage)
    {
        PersistenceService pdao = PersistenceService.Instance();
        int totalCount = 0;
        // totalCount is passed by reference and comes back as the total record count; the list
        // holds only the rows for currentPage.
        IList ilist = pdao.Find(currentPage, PageSize, ref totalCount, "EducationDegree");
        this.DL_SystemAdmin_List.DataSource = ilist;
        DL_SystemAdmin_List.DataBind();

        lblTotalRecord.Text = totalCount.ToString();
        // Rounds up, so 41 records make 41 / 20 = 2.05, shown as 3 pages; 0 records show 0.
        lblPageInfo.Text = Math.Ceiling((double)totalCount / PageSize).ToString();
        lblCurrentPage.Text = currentPage.ToString();
        txtJumpTo.Text = lblCurrentPage.Text;

        // One page or an empty list turns every pager link off; any other case turns all four on.
        if (DL_SystemAdmin_List.Items.Count == 0 || lblPageInfo.Text == "1")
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

    #endregion

    #region 操作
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
        // Page 1 is the floor: the previous link just rebinds it.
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
        // The last page is the ceiling: the next link rebinds it instead of moving on.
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
        DataFill(Convert.ToInt32(lblPageInfo.Text));
    }
    protected void btnGo_Click(object sender, EventArgs e)
    {
        if (Utility.Utility.IsNum(txtJumpTo.Text.Trim()))
        {
            int goPage = Convert.ToInt32(txtJumpTo.Text.Trim());
            // An out-of-range number restores the current page in the box without a fetch;
            // non-numeric input below goes to page 1 instead.
            if (goPage > Convert.ToInt32(lblPageInfo.Text) || goPage <= 0)
            {
                txtJumpTo.Text = lblCurrentPage.Text;
            }
            else
            {
                DataFill(goPage);
            }
        }
        else
        {
            DataFill(1);
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    { 
        DataFill(1);
    }

    #endregion
}
