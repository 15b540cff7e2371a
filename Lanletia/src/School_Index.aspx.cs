/*
 * Shows a paged list of schools that can be filtered by province and city. Page_Load checks the
 * admin login and the school permission. On the first request it loads page 1, fills the province
 * list, and attaches the client script XmlCityPost to the province change. DataFill builds a
 * query, fetches one page together with the total count, and binds the DataList. It writes the
 * total, the page count and the current page into labels. The paging handlers read those labels
 * back on each postback, so the labels carry the paging state between requests.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Utility;
using DomainModel.Entities;
using MIROVIA.AF.Persistence;
using MIROVIA.Services;
using MIROVIA.Enums;

public partial class Lanletia_School_Index : System.Web.UI.Page
{
    /// <summary>
    /// The same page size is used for the Find call and for the page-count calculation in DataFill.
    /// </summary>
    int PageSize = 20;
    protected void Page_Load(object sender, EventArgs e)
    {
        AdminUtility.CheckAdmin();
        if (!SystemAdminService.CheckAdminPower(AdminPowerType.教员学校管理))
        {
            Response.Redirect("err.htm");
        }
        if (!this.Page.IsPostBack)
        {
            // DataFill runs before province_bind on the first request. At that point the province
            // list has no bound items, so its SelectedValue does not parse and no province filter
            // is applied.
            DataFill(1);
            province_bind();
            ddlProvince.Attributes.Add("onchange", "XmlCityPost(this);");
        }
    }
    private void province_bind()
    {
        AreaService BLL = AreaService.Instance();
        string strSql = "select provinceID,province from Area_province";
        DataSet Ds = BLL.GetDataSet(strSql);
        // AppendDataBoundItems keeps any items already in the list and adds the provinces after
        // them.
        ddlProvince.AppendDataBoundItems = true;
        ddlProvince.DataSource = Ds;
        ddlProvince.DataValueField = "provinceID";
        ddlProvince.DataTextField = "province";
        ddlProvince.DataBind();
    }
    #region  数据处理==================
    private void DataFill(int currentPage)
    {
        IPersistenceService IPS = PersistenceService.Instance();
        int totalRecord = 0;

        // "1=1" makes every optional filter a plain " and ..." append.
        string strWhere = "From School s Where 1=1 ";
        int provinceId;
        // The filter is added only for a value other than "0" that parses as an int, and the
        // parsed number is written back. For example, "12" adds " and s.ProvinceID=12".
        if (ddlProvince.SelectedValue != "0" && int.TryParse(ddlProvince.SelectedValue, out provinceId))
        {
            strWhere = strWhere + " and s.ProvinceID=" + provinceId.ToString();
        }
        int cityId;
        // The city is read from the raw posted form field, not from ddlCity. A missing field gives
        // null, TryParse fails, and no city filter is added.
        if (Request["ddlCity"] != "0" && int.TryParse(Request["ddlCity"], out cityId))
        {
            strWhere = strWhere + " and s.CityID=" + cityId.ToString();
        }
        string strOrderby = " order by s.ID desc";
        // Find returns the rows for the requested page and sets totalRecord through the ref
        // argument.
        System.Collections.IList schoolList = PersistenceService.Instance().Find(currentPage, PageSize, ref totalRecord, strWhere, null, strOrderby);
       
        this.DL_School_List.DataSource = schoolList;
        this.DL_School_List.DataBind();
        lblTotalRecord.Text = totalRecord.ToString();
        // The page count rounds up. For example, 45 records / 20 = 2.25, which gives "3". Zero
        // records give "0".
        lblPageInfo.Text = Math.Ceiling((Convert.ToDouble(totalRecord) / PageSize)).ToString();
        this.lblCurrentPage.Text = currentPage.ToString();
        this.txtJumpTo.Text = lblCurrentPage.Text;

        #region  设置按钮是否可用
        // The four links are all off when the list is empty or there is one page, and otherwise
        // all on. The handlers below keep the page number within range.
        if (DL_School_List.Items.Count == 0 || lblPageInfo.Text == "1")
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
        #endregion
    }
    /// <summary>
    /// 数据搜索
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnFind_Click(object sender, EventArgs e)
    {
        DataFill(1);
    }
    #endregion

    #region 绑定事件==========翻页
    protected void lnkbtnFirstPage_Click(object sender, EventArgs e)
    {
        //首页
        DataFill(1);
    }
    protected void lnkbtnUpPage_Click(object sender, EventArgs e)
    {
        //上一页
        int n = Convert.ToInt32(lblCurrentPage.Text);
        // Page 1 stays on page 1 instead of going to page 0.
        if (n == 1)
        {
            DataFill(1);
        }
        else
        {
            DataFill(n - 1);
        }
    }
    protected void lnkbtnNextPage_Click(object sender, EventArgs e)
    {
        //下一页
        int n = Convert.ToInt32(lblCurrentPage.Text);
        // On the last page (current page equals the page-count label), Next reloads that same
        // page.
        if (n == Convert.ToInt32(lblPageInfo.Text))
        {
            DataFill(n);
        }
        else
        {
            DataFill(n + 1);
        }
    }
    protected void lnkbtnLastPage_Click(object sender, EventArgs e)
    {
        //尾页
        DataFill(Convert.ToInt32(lblPageInfo.Text));
    }
    protected void btnGo_Click(object sender, EventArgs e)
    {
        if (Utility.Utility.IsNum(txtJumpTo.Text.Trim()) == true)
        {
            int n = Convert.ToInt32(txtJumpTo.Text.Trim());
            // A number outside 1..page count only puts the current page back into the box, without
            // reloading. Text that is not numeric goes to page 1.
            if (n > Convert.ToInt32(lblPageInfo.Text) || n <= 0)
            {
                txtJumpTo.Text = lblCurrentPage.Text;
            }
            else
            { DataFill(n); }
        }
        else
        { DataFill(1); }


    }
    #endregion
    /// <summary>
    /// Runs the search again from page 1 with the current filters.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        this.DataFill(1);
    }
}
