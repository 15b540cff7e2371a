/*
 * Shows a paged, searchable list of system admins. On the first request a SystemAdminName query
 * value fills the search box, so the first page is already filtered. DataFill passes the box's
 * trimmed text, the page and the page size to SystemAdminService.Find. The paging handlers read
 * the current page and the page count back from the labels and call DataFill again. The markup
 * calls GetTypeIDName to show an admin type number as its enum name.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using MIROVIA.Enums;
using MIROVIA.Services;
using DomainModel.Entities;
using Utility;

public partial class Lanletia_SystemAdmin_Index : System.Web.UI.Page
{
    /// <summary>
    /// Rows per page, and also the divisor for the page count.
    /// </summary>
    private int PageSize = 20;
    protected void Page_Load(object sender, EventArgs e)
    {
        AdminUtility.CheckAdmin();
        if (!SystemAdminService.CheckAdminPower(AdminPowerType.管理员管理列表))
        {
            Response.Redirect("err.htm");
        }
        if (!IsPostBack && Request.QueryString["SystemAdminName"] != null)
        {
            // This prefill must come before DataFill below, because DataFill reads its filter from
            // this textbox.
            txtSystemAdminName.Text = Utility.Utility.SqlIn(Request.QueryString["SystemAdminName"]);
        }
        if (!this.Page.IsPostBack)
        {
            DataFill(1);
        }
    }
    private void DataFill(int currentPage)
    {
        // The local variable shadows the class name, so the Find call below goes to this instance.
        SystemAdminService SystemAdminService = SystemAdminService.Instance();
        string SystemAdminName = txtSystemAdminName.Text.Trim();
        int totalRecord = 0;
        // Find fills totalRecord by ref with the count of all matches, not just this page.
        IList list = SystemAdminService.Find(SystemAdminName, currentPage, PageSize, ref totalRecord);
        DL_SystemAdmin_List.DataSource = list;
        DL_SystemAdmin_List.DataBind();
        lblTotalRecord.Text = totalRecord.ToString();
        // Page count is rounded up, so 21 admins at 20 per page gives 2, and no matches gives "0".
        lblPageInfo.Text = Math.Ceiling(Convert.ToDouble(totalRecord) / PageSize).ToString();
        lblCurrentPage.Text = currentPage.ToString();
        txtJumpTo.Text = lblCurrentPage.Text;
        // Navigation is off for an empty result or a single page, so paging never parses a count
        // of 0.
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
        int current_page = Convert.ToInt32(lblCurrentPage.Text);
        if (current_page == 1)
        {
            DataFill(1);
        }
        else
        {
            DataFill(current_page - 1);
        }
    }
    protected void lnkbtnNextPage_Click(object sender, EventArgs e)
    {
        int current_page = Convert.ToInt32(lblCurrentPage.Text);
        // On the last page, "next" reloads the same page.
        if (current_page == Convert.ToInt32(lblPageInfo.Text))
        {
            DataFill(current_page);
        }
        else
        {
            DataFill(current_page + 1);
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
            int Current_page = Convert.ToInt32(txtJumpTo.Text.Trim());
            // An out-of-range number only resets the box to the current page, with no reload.
            if (Current_page > Convert.ToInt32(lblPageInfo.Text) || Current_page <= 0)
            {
                txtJumpTo.Text = lblCurrentPage.Text;
            }
            else
            {
                DataFill(Current_page);
            }
        }
        else
        {
            // Non-numeric input shows page 1 again.
            DataFill(1);
        }
    }
    protected string GetTypeIDName(string typestring)
    {
        // typestring must be an integer string, or int.Parse throws; a number with no matching
        // SystemAdminType member gives a null name.
        return Enum.GetName(typeof(SystemAdminType), int.Parse(typestring));
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Does the same as btnFind_Click and searches again from page 1.
        DataFill(1);
    }
}
