/*
 * Paged list of teaching-school types. Page_Load checks the admin session and permission, then
 * shows page 1. DataFill loads one page of TeachSchoolType entities with no filter, binds them and
 * writes the total, page count and current page into labels. Every navigation handler reads those
 * labels back and calls DataFill. GetPovinceName and GetCityName turn IDs into names for display.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


public partial class Lanletia_TeachSchoolType_Index : System.Web.UI.Page
{
    /// <summary>
    /// Number of rows per page, used both in the query and as the divisor for the page count.
    /// </summary>
    private int PageSize = 20;

    protected void Page_Load(object sender, EventArgs e)
    {
        AdminUtility.CheckAdmin();
        if (!MIROVIA.Services.SystemAdminService.CheckAdminPower(MIROVIA.Enums.AdminPowerType.任职学校类别管理))
        {
            Response.Redirect("err.htm");
        }
        if (!this.Page.IsPostBack)
        {
            DataFill(1);
        }
    }

    #region 数据填充 + private void DataFill(int currentPage)
    /// <summary>
    /// 数据填充
    /// </summary>
    /// <param name="currentPage">当前显示页码</param>
    private void DataFill(int currentPage)
    {
        MIROVIA.AF.Persistence.PersistenceService service = MIROVIA.AF.Persistence.PersistenceService.Instance();
        int total = 0;
        // There is no filter or sort argument, so every TeachSchoolType row is paged. total
        // receives the full count by reference.
        IList dtInfo = service.Find(currentPage, PageSize, ref total, "TeachSchoolType");
        DL_TeachSchoolType_List.DataSource = dtInfo;
        DL_TeachSchoolType_List.DataBind();
        lblTotalRecord.Text = total.ToString();
        // Example: 41 rows / 20 = 2.05, rounded up to 3 pages. 20 rows give exactly 1 page, and 0
        // rows give 0 pages.
        lblPageInfo.Text = Math.Ceiling((double)total / (double)PageSize).ToString();
        lblCurrentPage.Text = currentPage.ToString();
        txtJumpTo.Text = lblCurrentPage.Text;
        // The links are disabled when the page is empty or there is a single page. Otherwise all
        // four stay enabled, and the handlers keep moves in range.
        if (DL_TeachSchoolType_List.Items.Count == 0 || lblPageInfo.Text == "1")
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

    #region 按学段名称查询 + protected void btnFind_Click(object sender, EventArgs e)
    /// <summary>
    /// 按学段名称查询
    /// </summary>
    protected void btnFind_Click(object sender, EventArgs e)
    {
        DataFill(1);
    }
    #endregion

    #region 第一页 + protected void lnkbtnFirstPage_Click(object sender, System.EventArgs e)
    /// <summary>
    /// 第一页
    /// </summary>
    protected void lnkbtnFirstPage_Click(object sender, System.EventArgs e)
    {
        DataFill(1);
    }
    #endregion

    #region 上一页 + protected void lnkbtnUpPage_Click(object sender, System.EventArgs e)
    /// <summary>
    /// 上一页
    /// </summary>
    protected void lnkbtnUpPage_Click(object sender, System.EventArgs e)
    {
        // The current page is parsed from the label. On page 1 this reloads page 1 rather than
        // requesting page 0.
        int cPage = System.Convert.ToInt32(lblCurrentPage.Text);
        if (cPage == 1)
        {
            DataFill(1);
        }
        else
        {
            DataFill(cPage - 1);
        }
    }
    #endregion

    #region 下一页 + protected void lnkbtnNextPage_Click(object sender, System.EventArgs e)
    /// <summary>
    /// 下一页
    /// </summary>
    protected void lnkbtnNextPage_Click(object sender, System.EventArgs e)
    {
        int cPage = System.Convert.ToInt32(lblCurrentPage.Text);
        // When the current page equals the page count, the next link reloads the same page.
        if (cPage == System.Convert.ToInt32(lblPageInfo.Text))
        {
            DataFill(cPage);
        }
        else
        {
            DataFill(cPage + 1);
        }
    }
    #endregion

    #region 最后一页 + protected void lnkbtnLastPage_Click(object sender, System.EventArgs e)
    /// <summary>
    /// 最后一页
    /// </summary>
    protected void lnkbtnLastPage_Click(object sender, System.EventArgs e)
    {
        DataFill(System.Convert.ToInt32(lblPageInfo.Text));
    }
    #endregion

    #region 跳转到 + protected void btnGo_Click(object sender, EventArgs e)
    /// <summary>
    /// 跳转到
    /// </summary>
    protected void btnGo_Click(object sender, EventArgs e)
    {
        if ((Utility.Utility.IsNum(txtJumpTo.Text.Trim())))
        {
            int page = Convert.ToInt32(txtJumpTo.Text.Trim());
            // Pages below 1 or above the count are refused by restoring the box to the current
            // page without reloading. Non-numeric input shows page 1.
            if (page > Convert.ToInt32(lblPageInfo.Text) || page <= 0)
            {
                txtJumpTo.Text = lblCurrentPage.Text;
                return;
            }
            else
            {
                DataFill(page);
            }
        }
        else
        {
            DataFill(1);
        }
    }
    #endregion

    protected void Button1_Click(object sender, EventArgs e)
    {
        DataFill(1);
    }

    /// <summary>
    /// 地区名称
    /// </summary>
    public string GetPovinceName(int pID)
    {
        return MIROVIA.Services.ProvinceService.Instance().GetPovinceName(pID);
    }
    /// <summary>
    /// 城市名称
    /// </summary>
    public string GetCityName(int cID)
    {
        return MIROVIA.Services.CityService.Instance().GetCityName(cID);
    }
}
