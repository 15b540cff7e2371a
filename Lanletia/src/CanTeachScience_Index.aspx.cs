/*
 * Lists CanTeachScience records 50 to a page, optionally filtered by the type chosen in
 * ddlCanTeachScienceTypeID, for admins holding the 可教授科目管理 power. DataFill is the single
 * query-and-bind path: it builds HQL, asks PersistenceService.Find for one page plus the total
 * count, and writes the current page and page count into labels. Those labels hold all paging
 * state across postbacks. Each navigation handler reads them back and calls DataFill with the
 * target page, so a changed filter takes effect on the next DataFill call.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Lanletia_CanTeachScience_Index : System.Web.UI.Page
{
    /// <summary>
    /// Rows per page; it is also the divisor for the page count shown in lblPageInfo.
    /// </summary>
    private int PageSize = 50;
    protected void Page_Load(object sender, EventArgs e)
    {
        AdminUtility.CheckAdmin();
        if (!MIROVIA.Services.SystemAdminService.CheckAdminPower(MIROVIA.Enums.AdminPowerType.可教授科目管理))
        {
            Response.Redirect("err.htm");
        }
        if (!this.Page.IsPostBack)
        {

            // The type list is filled before DataFill because DataFill reads its SelectedValue as
            // the filter.
            BindDDLCanTeachScienceTypeIDList();
            DataFill(1);


        }
    }
    protected void BindDDLCanTeachScienceTypeIDList()
    {
        MIROVIA.Services.CanTeachScienceService.Instance().BindDDLCanTeachScienceTypeIDList(ddlCanTeachScienceTypeID);
    }
    /// <summary>
    /// Null, empty or non-numeric input yields an empty string, so the service only ever receives a
    /// parsed int.
    /// </summary>
    protected string GetCanTeacherScienceTypeName(object input)
    {
        if (input == null)
        {
            return string.Empty;
        }
        if (string.IsNullOrEmpty(input.ToString()))
        {
            return string.Empty;
        }
        if (!Utility.Utility.IsNum(input.ToString()))
        {
            return string.Empty;
        }
        return MIROVIA.Services.CanTeachScienceService.Instance().GetCanTeacherScienceTypeName(int.Parse(input.ToString()));
    }

    private void DataFill(int currentPage)
    {
        int totalRecords = 0;

        // Where 1=1 lets the optional filter be appended as a plain " and ..." clause.
        string hql = " From CanTeachScience c Where 1=1 ";

        int typeID;
        // Value "0" means all types, and TryParse ensures only an integer is concatenated into the
        // query.
        if (ddlCanTeachScienceTypeID.SelectedValue != "0" && int.TryParse(ddlCanTeachScienceTypeID.SelectedValue, out typeID))
        {
            hql += " and c.CanTeachScienceTypeID=" + typeID.ToString();

        }

        string orderBy = " Order By c.CanTeachScienceTypeID Asc,c.ID desc";

        IList objCanTeachScienceList = MIROVIA.AF.Persistence.PersistenceService.Instance().Find(currentPage, PageSize, ref totalRecords, hql, null, orderBy);

        DL_CanTeachScience_List.DataSource = objCanTeachScienceList;
        DL_CanTeachScience_List.DataBind();

        this.lblTotalRecord.Text = totalRecords.ToString();
        // The page count rounds up: for example, 120 records / 50 = 2.4 gives "3", and zero
        // records give "0".
        this.lblPageInfo.Text = Math.Ceiling((double)totalRecords / (double)PageSize).ToString();
        this.lblCurrentPage.Text = currentPage.ToString();
        this.txtJumpTo.Text = this.lblCurrentPage.Text;
        // Zero rows or exactly one page disables all four navigation links.
        if (DL_CanTeachScience_List.Items.Count == 0 || this.lblPageInfo.Text == "1")  // 只有一页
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
        if (Utility.Utility.IsNum(txtJumpTo.Text.Trim()) == true)
        {
            int pageNumber = Convert.ToInt32(txtJumpTo.Text.Trim());
            // An out-of-range page only restores the box to the current page without reloading,
            // while non-numeric input goes to page 1.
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
