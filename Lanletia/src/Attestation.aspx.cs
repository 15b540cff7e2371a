/*
 * Lists member attestation records, twenty per page, for admins who hold the attestation
 * management power. The list can be filtered by a state picked in a drop-down. Page_Load checks
 * access and, on first load, fills page 1 and then binds the state list. Every paging, find and go
 * button ends in DataFill with a target page. The page's position is not kept in a field: handlers
 * read the current page and page count back from lblCurrentPage and lblPageInfo, which DataFill
 * rewrites on every call, so a DataFill must have run before any paging handler parses them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MIROVIA.Services;
using MIROVIA.Enums;
using Utility;

public partial class Lanletia_Attestation : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        AdminUtility.CheckAdmin();
        // Two gates run in order: the general admin check first, then the specific power; without
        // that power the browser goes to the error page.
        if (!SystemAdminService.CheckAdminPower(AdminPowerType.会员认证管理))
        {
            Response.Redirect("err.htm");
        }
        if (!this.Page.IsPostBack)
        {
            // DataFill runs before the state list is bound, so the first fill cannot use any value
            // that this binding adds to DropDownList1.
            DataFill(1);
            TeacherService.Instance().BindAttestationStateDDl(DropDownList1);



        }
    }


    /// <summary>
    /// Called from binding expressions with a row's state value; its text is parsed as an
    /// AttestationState name or number and the helper maps it to a display name; text that is
    /// neither makes Enum.Parse throw.
    /// </summary>
    protected string GetAttestationStateName(object State)
    {
        return MIROVIA.Enums.AttestationStateHelper.GetStateName((AttestationState)Enum.Parse(typeof(AttestationState), State.ToString()));
    }


    protected string GetUrl(object photourl)
    {
        if (photourl ==null)
        {
                return string.Empty;
        }
        else
        {
            // Trims the slash off the end of the root and off the start of the path so the two
            // join with exactly one: a root ending in "/" and "/img/a.jpg" give root +
            // "/img/a.jpg".
            return ConfigData.WebUrl.ToString().TrimEnd('/') + "/" +photourl.ToString().TrimStart('/');
        }
    }


    #region 数据绑定

    /// <summary>
    /// Rows per page; also the divisor for the page count written to lblPageInfo.
    /// </summary>
    int PageSize = 20;
    private void DataFill(int currentPage)
    {
        int totalRecord = 0;
        //where语句
        string whereContent = " and AttestationState!= 0 ";
        // With no state selected only state 1 is shown; otherwise the selected state is parsed by
        // name or number and compared as its integer value.
        if (string.IsNullOrEmpty(DropDownList1.SelectedValue))
        {
            whereContent += " and AttestationState= 1 ";
           

        }
        else
        {
           
            whereContent = whereContent + " and AttestationState=" + ((int)Enum.Parse(typeof(AttestationState), DropDownList1.SelectedValue)).ToString();
        }
        //order by 语句
        string orderby = " Order by AttestationState Asc, AttestationStateCommitDateTime desc";
        // Find returns the rows of one page and sets totalRecord through ref to the count of all
        // matching rows; rows come lowest state first, newest commit first within a state.
        IList list = TeacherService.Instance().Find(currentPage, PageSize, ref totalRecord, whereContent, orderby);
        DL_Attestation_List.DataSource = list;
        DL_Attestation_List.DataBind();
        lblTotalRecord.Text = totalRecord.ToString();
        // Page count rounds up: 45 records give 45 / 20 = 2.25, shown as 3; no records give "0".
        lblPageInfo.Text = Math.Ceiling((double)totalRecord / (double)PageSize).ToString();
        lblCurrentPage.Text = currentPage.ToString();
        txtJumpTo.Text = lblCurrentPage.Text;
        // Paging links are switched off when the page is empty or there is exactly one page,
        // compared as the text "1".
        if (DL_Attestation_List.Items.Count == 0 || lblPageInfo.Text == "1")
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
        // On page 1 going back reloads page 1, so the page number never drops to 0.
        int CurrentPage = Convert.ToInt32(lblCurrentPage.Text);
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
        // On the last page Next refills the same page instead of passing the page count.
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
        // Text that is not a number jumps to page 1; a number above the page count or not positive
        // only restores the box to the current page and leaves the list unchanged.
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
        // Both buttons reload from page 1 with the current drop-down filter.
        DataFill(1);
    }
    protected void Button1_Click1(object sender, EventArgs e)
    {
        DataFill(1);
    }
}
