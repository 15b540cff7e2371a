/*
 * Lists teacher standing records, twenty per page, newest ID first, for admins who hold the
 * standing management power. The list can be filtered by a TeacherStanding chosen in a drop-down.
 * Page_Load checks access, then on first load fills the drop-down with the enum names and shows
 * page 1. Every paging and find button ends in DataFill with a target page. Handlers read the
 * current page and page count back from lblCurrentPage and lblPageInfo, which DataFill rewrites on
 * each call, so those labels are the only record of where the list stands.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MIROVIA.AF.Persistence;
using Utility;
using MIROVIA.Enums;
using MIROVIA.Services;

public partial class Lanletia_Standing_Index : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        AdminUtility.CheckAdmin();
        if (!SystemAdminService.CheckAdminPower(AdminPowerType.教员身份管理))
        {
            Response.Redirect("err.htm");
        }
        if (!this.Page.IsPostBack)
        {
            // Each item uses the enum name as both text and value, and DataFill parses it back by
            // name.
            foreach (string str in Enum.GetNames(typeof(TeacherStanding)))
            {
                this.ddlUserStanding.Items.Add(new ListItem(str, str));
            }
            // The empty first item means no filter and stays selected by default.
            this.ddlUserStanding.Items.Insert(0, new ListItem("请选择所属身份", ""));
            DataFill(1);
        }
    }


    #region 数据绑定

    int PageSize = 20;
    private void DataFill(int currentPage)
    {
        int totalRecord = 0;
        //先定义table表
        //添加表的简称 s
        //where 语句
        string whereContent = " From Standing s Where 1=1 ";
        if (ddlUserStanding.SelectedValue != "")
        {
            // The selected name is turned into its integer value, so the query compares numbers.
            whereContent = whereContent + " and s.TeacherStanding=" + ((int)Enum.Parse(typeof(TeacherStanding), ddlUserStanding.SelectedValue)).ToString();
        }

        //order by 语句
        string orderby = " Order By s.ID desc ";
        // Find returns one page of rows and sets totalRecord through ref to the count of all
        // matching rows; null is passed for the parameter argument.
        IList list = PersistenceService.Instance().Find(currentPage, PageSize, ref totalRecord, whereContent, null, orderby);
        DL_Standing_List.DataSource = list;
        DL_Standing_List.DataBind();
        lblTotalRecord.Text = totalRecord.ToString();
        // Page count rounds up: 41 records give 41 / 20 = 2.05, shown as 3; no records give "0".
        lblPageInfo.Text = Math.Ceiling((double)totalRecord / (double)PageSize).ToString();
        lblCurrentPage.Text = currentPage.ToString();
        txtJumpTo.Text = lblCurrentPage.Text;
        // Paging links are switched off when the page is empty or the page count text is exactly
        // "1".
        if (DL_Standing_List.Items.Count == 0 || lblPageInfo.Text == "1")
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

    #region 分页按钮

    #region 查询当前条件下的指定页信息
    protected void btnFind_Click(object sender, EventArgs e)
    {
        DataFill(1);
    }
    #endregion

    #region 转到首页

    protected void lnkbtnFirstPage_Click(object sender, EventArgs e)
    {
        DataFill(1); //转到首页
    }
    #endregion

    #region 转到上一页

    protected void lnkbtnUpPage_Click(object sender, EventArgs e)
    {
        int CurrentPage = Convert.ToInt32(lblCurrentPage.Text);
        // Going back from page 1 reloads page 1 instead of asking for page 0.
        if (CurrentPage == 1)
        {
            DataFill(1); //转到首页
        }
        else
        {
            DataFill(CurrentPage - 1);
        }
    }
    #endregion

    #region 转到下一页

    protected void lnkbtnNextPage_Click(object sender, EventArgs e)
    {
        int CurrentPage = Convert.ToInt32(lblCurrentPage.Text);
        // On the last page Next refills the same page.
        if (CurrentPage == Convert.ToInt32(lblPageInfo.Text))
        {
            DataFill(CurrentPage);
        }
        else
        {
            DataFill(CurrentPage + 1);
        }
    }
    #endregion

    #region 转到末页

    protected void lnkbtnLastPage_Click(object sender, EventArgs e)
    {
        DataFill(Convert.ToInt32(lblPageInfo.Text));
    }
    #endregion

    #region 输入页码 转到指定页

    protected void btnGo_Click(object sender, EventArgs e)
    {
        // Text that is not a number goes to page 1; a number above the page count or not positive
        // only resets the box to the current page.
        if (Utility.Utility.IsNum(txtJumpTo.Text.Trim()))
        {
            int GoPage = Convert.ToInt32(txtJumpTo.Text.Trim());
            if (GoPage > Convert.ToInt32(lblPageInfo.Text) || GoPage <= 0)
            {
                txtJumpTo.Text = lblCurrentPage.Text;
            }
            else
            {
                DataFill(GoPage);
            }
        }
        else
        {
            DataFill(1); //转到首页

        }

    }
    #endregion

    #endregion

    protected void Button1_Click(object sender, EventArgs e)
    {
        // Reloads from page 1 with the current drop-down filter.
        DataFill(1);
    }
}
