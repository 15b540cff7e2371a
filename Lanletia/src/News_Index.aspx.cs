/*
 * Shows a paged list of News items, newest first, filtered by the type dropdown, for admins with
 * the 新闻公告管理 power. DataFill is the one loader. It builds the HQL, gets one page and the total
 * count from PersistenceService.Find, binds the DataList and writes the current page, page count
 * and total into labels. The paging handlers read those labels back on postback to pick the next
 * page, so the labels hold the paging state between requests.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MIROVIA.Services;
using MIROVIA.AF.Persistence;
using DomainModel.Entities;
using MIROVIA.Enums;
using Utility;
using System.Collections.Generic;
using MIROVIA.AF.Common;

public partial class Lanletia_News_Index : System.Web.UI.Page
{
    /// <summary>
    /// Rows per page; DataFill also divides by it to get the page count.
    /// </summary>
    private int PageSize = 20;
    protected void Page_Load(object sender, EventArgs e)
    {
        AdminUtility.CheckAdmin();
        if (!SystemAdminService.CheckAdminPower(MIROVIA.Enums.AdminPowerType.新闻公告管理))
        {
            Response.Redirect("err.htm");
        }
        if (!Page.IsPostBack)
        {
            BindNewsType();
            DataFill(1);
        }
    }
    protected void BindNewsType()
    {
        foreach (string s in Enum.GetNames(typeof(NewsType)))
        {
            // The item value is the enum name, not its number; DataFill parses the name back to
            // the number.
            ddlNewsType.Items.Add(new ListItem(NewsTypeHelper.GetNesTypeName(s), s));
        }
        // Value "0" means no type filter in DataFill.
        ddlNewsType.Items.Insert(0, new ListItem("全部新闻", "0"));
    }
    protected string GetUrl(object title, object id)
    {
        if (title == null || id == null)
        {
            return string.Empty;
        }
        // Each part is encoded for where it sits: the id as a URL value, the whole href as an
        // attribute, and the title as HTML text.
        return string.Format("<a href=\"{0}\" target=\"_blank\">{1}</a>", HttpUtility.HtmlAttributeEncode(ConfigData.WebUrl.ToString() + "NewsDetail.aspx?ID=" + HttpUtility.UrlEncode(id.ToString())), HttpUtility.HtmlEncode(title.ToString()));
    }
    public string GetTypeName(string type)
    {
        if (string.IsNullOrEmpty(type))
        {
            return "未知";
        }
        return NewsTypeHelper.GetNesTypeName(type);
    }
    protected string GetBestFlagName(object bestFlag)
    {
        if (bestFlag == null)
        {
            return "";
        }
        // The text "false" or "0" (the string forms of a bool or int flag) gives no marker; any
        // other value, such as "True" or "1", shows the red marker.
        if (bestFlag.ToString().ToLower() == "false" || bestFlag.ToString().ToLower() == "0")
        {
            return "";
        }

        return "<font style=\"color:red;\">荐</font>";
    }
    protected string GetCheckedName(object isChecked)
    {
        if (isChecked == null)
        {
            return "";
        }
        if (isChecked.ToString().ToLower() == "false" || isChecked.ToString().ToLower() == "0")
        {
            return "";
        }
        return "<font style=\"color:red;\">审</font>";
    }

    protected string GetIsDelName (object IsDel)
    {
        return AdminUtility.GetIsDelName(IsDel);
    }
    private void DataFill(int currentPage)
    {

        PersistenceService s_Persistence = PersistenceService.Instance();



        var totalRecord = 0;
        var hql = string.Empty;
        // "Where 1=1" lets optional filters be appended uniformly as " and ...".
        hql = "From News n Where 1=1 ";

        string hqlOrderBy = " Order By n.AddTime desc";

        if (ddlNewsType.SelectedValue.Trim().ToLower() != "0")
        {
            // The selected enum name is parsed and its integer appended, e.g. " and n.Type=3" for
            // a member equal to 3.
            hql += " and n.Type=" + (int)(NewsType)Enum.Parse(typeof(NewsType), ddlNewsType.SelectedValue.Trim());
        }
        // Find returns only the requested page and fills totalRecord by ref with the count over
        // all pages.
        IList newsList = PersistenceService.Instance().Find(currentPage, PageSize, ref totalRecord, hql, null, hqlOrderBy);

        DL_News_List.DataSource = newsList;
        DL_News_List.DataBind();

        lblTotalRecord.Text = totalRecord.ToString();
        // Page count is the ceiling of total over PageSize: 45 records gives 2.25, shown as "3"; 0
        // records gives "0".
        lblPageInfo.Text = Math.Ceiling((totalRecord * 1.0) / (PageSize * 1.0)).ToString();
        lblCurrentPage.Text = currentPage.ToString();
        txtJumpTo.Text = lblCurrentPage.Text;
        // All four links are disabled when the page is empty or there is only one page.
        if ((DL_News_List.Items.Count == 0) || (lblPageInfo.Text == "1"))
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
    protected void btnFind_Click(object sender, System.EventArgs e)
    {
        // Both find buttons restart at page 1, so a new filter never asks for a page beyond its
        // new count.
        DataFill(1);
    }
    protected void lnkbtnFirstPage_Click(object sender, System.EventArgs e)
    {
        DataFill(1);
    }
    protected void lnkbtnUpPage_Click(object sender, System.EventArgs e)
    {
        int currentPage = Convert.ToInt32(lblCurrentPage.Text);
        // On page 1, Previous just reloads page 1.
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
        int currentPage = Convert.ToInt32(lblCurrentPage.Text);
        // On the last page, Next reloads the same page.
        if (currentPage == Convert.ToInt32(lblPageInfo.Text))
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
        DataFill(Convert.ToInt32(lblPageInfo.Text));
    }
    protected void btnGo_Click(object sender, System.EventArgs e)
    {
        if (Utility.Utility.IsNum(txtJumpTo.Text.Trim()))
        {
            int goPage = Convert.ToInt32(txtJumpTo.Text.Trim());
            // An out-of-range number, e.g. 5 of 3 pages or 0, only restores the box to the current
            // page without reloading.
            if ((goPage > Convert.ToInt32(lblPageInfo.Text)) || (goPage <= 0))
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
            // Non-numeric input falls back to page 1.
            DataFill(1);
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        DataFill(1);
    }
}
