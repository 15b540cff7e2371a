/*
 * Lists registered Teacher records for admins with the 用户列表 power, 20 per page, newest
 * registration first. It filters by a registration-date range and an optional user-name fragment.
 * DataFill builds a parameterised HQL query from the date inputs and txtUserName, binds
 * dlUserInfoList and updates the pager labels; the pager handlers read the current page and page
 * count back from those labels. A UserName query-string value fills the name box on first load.
 * GetUrl, GetIsPausedLoginName and AddTecharURL return HTML fragments for display.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MIROVIA.Enums;
using MIROVIA.Services;
using MIROVIA.AF.Persistence;
using DomainModel.Entities;
using Utility;
using System.Collections.Generic;


/// <summary>
/// 用户列表
/// </summary>
public partial class Lanletia_UserInfo_Index : System.Web.UI.Page
{
    #region 初始化
    protected void Page_Load(object sender, EventArgs e)
    {
        AdminUtility.CheckAdmin();
        if (!SystemAdminService.CheckAdminPower(AdminPowerType.用户列表))
        {
           Response.Redirect("err.htm");
        }
        if (!IsPostBack)
        {
            // The query-string name is put in the search box before the first DataFill, so the
            // first list is already filtered by it.
            if (Request.QueryString["UserName"] != null)
            {
                this.txtUserName.Text = Request.QueryString["UserName"];
            }           
            string SarialNumber=Request.QueryString["SarialNumber"];
        }
        if (!Page.IsPostBack)
        {
            DataFill(1); //初始化加载数据
        }
    }
    #endregion

    #region 属性
    /// <summary>
    /// Rows per page and divisor for the page count.
    /// </summary>
    private int PageSize = 20; //假设每面20条
    #endregion

    #region URL跳转
    protected string GetUrl(object title, object id)
    {
        // Null title or id gives an empty string; otherwise a link opening in a new window, e.g.
        // id 15 points at ConfigData.WebUrl followed by "Teacher_15.htm".
        if (title == null || id == null)
        {
            return string.Empty;
        }
        else
        {
            return string.Format("<a href=\"{0}\" target=\"_blank\">{1}</a>", ConfigData.WebUrl.ToString() + "Teacher_" + id.ToString() + ".htm", title.ToString());
        }
    }
    #endregion

    #region 锁定账号显示
    protected string GetIsPausedLoginName(object isPausedLogin)
    {
        if (isPausedLogin == null)
        {
            return string.Empty;
        }
        else
        {
            // A value reading "false", "0" or empty (trimmed, any case) gives nothing; any other
            // non-null value gives the red 禁止 markup.
            if (isPausedLogin.ToString().Trim().ToLower() == "false" || isPausedLogin.ToString().Trim().ToLower() == "0" || isPausedLogin.ToString().Trim().ToLower() == "")
            {
                return string.Empty;
            }
            else
            {
                return "<font style=\"color:red;\">禁止</font>";
            }
        }

    }
    #endregion

    #region 数据绑定
    private void DataFill(int currentPage)
    {
        // A start date that is empty or not a short date becomes the date seven days ago, and a
        // bad end date becomes today. Both are written back to the inputs so the range shown is
        // the range used.
        if (!Utility.Utility.IsShortDate(inputStartDate.Value.Trim()))
        {
            inputStartDate.Value = DateTime.Now.AddDays(-7).ToString("yyyy-MM-dd");
        }
        if (!Utility.Utility.IsShortDate(inputEndDate.Value.Trim()))
        {
            inputEndDate.Value = DateTime.Now.ToString("yyyy-MM-dd");
        }

        int totalCount = 0;
        // Positional ? parameters are filled from values in the order they are added below.
        string strHQL = "From Teacher t Where t.RegisterDate >= ? and t.RegisterDate < ?";
        ArrayList values = new ArrayList();
        values.Add(DateTime.Parse(inputStartDate.Value.Trim()));
        // The upper bound is the day after the end date with a strict <, so registrations at any
        // time on the end date itself are included.
        values.Add(DateTime.Parse(inputEndDate.Value.Trim()).AddDays(1));
        if (txtUserName.Text.Trim() != "")
        {
            strHQL += " and t.UserName like ?";
            // The name is matched as a substring, with % on both sides, and passed as a parameter
            // rather than joined into the HQL text.
            values.Add("%" + txtUserName.Text.Trim() + "%");
        }
        string strSort = " order By t.RegisterDate desc ";
        // Find gets the parameters in order (start, end plus one day, then the name pattern if
        // given) and sets totalCount to the number of all matching rows.
        IList ilist = PersistenceService.Instance().Find(currentPage, PageSize, ref totalCount, strHQL, values.ToArray(),strSort);
        dlUserInfoList.DataSource = ilist;
        dlUserInfoList.DataBind();
        lblTotalRecord.Text = totalCount.ToString();
        // Rounded-up page count, e.g. 61 users give 4 pages.
        lblPageInfo.Text = Math.Ceiling((double)totalCount / PageSize).ToString();
        lblCurrentPage.Text = currentPage.ToString();
        txtJumpTo.Text = lblCurrentPage.Text;

        // Pager links are all disabled for an empty list or a single page, and all enabled
        // otherwise.
        if (dlUserInfoList.Items.Count == 0 || lblPageInfo.Text == "1")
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
    #region 分配老师管理权限
    public string AddTecharURL(string SarialNumber)
    {
        // Builds a 管理 link to UserTeacherInfo_Edit.aspx with the given value as the id parameter,
        // preceded by two non-breaking spaces.
        return "&nbsp;&nbsp;<a href=\"UserTeacherInfo_Edit.aspx?id=" +  SarialNumber + "\">管理</a>";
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
        // Page 1 is the lower bound for the previous link.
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
        // The last page is the upper bound for the next link.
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
            // A number outside 1 to the page count only restores the current page in the box and
            // fetches nothing.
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
            // Non-numeric jump input reloads page 1 with the current filters.
            DataFill(1);
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    { 
        DataFill(1);
    }

    #endregion
}
