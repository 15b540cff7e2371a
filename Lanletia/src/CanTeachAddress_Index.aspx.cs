/*
 * Admin page that lists CanTeachAddress records twenty per page, filtered by the chosen province
 * and city. Page_Load checks the admin login and the address-management power. On first load it
 * fills the province list, hooks the client script that loads cities, and shows page 1. Every
 * button goes through DataFill, which builds the query, fetches one page with the total count and
 * resets the pager labels. The pager handlers read the current page and page count back from those
 * labels, so DataFill must run before any of them.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using DomainModel.Entities;
using MIROVIA.Services;
using MIROVIA.AF.Common;
using MIROVIA.AF.Persistence;
using MIROVIA.Enums;

using System.Collections.Generic;

public class Lanletia_CanTeachAddress_Index : System.Web.UI.Page
{
    protected HtmlForm form1;
    protected DropDownList ddlProvince;
    protected DropDownList ddlCity;
    protected Button Button1;
    protected DataList DL_CanTeachAddress_List;
    protected Label lblTotalRecord;
    protected Label lblPageInfo;
    protected Label lblCurrentPage;
    protected LinkButton lnkbtnFirstPage;
    protected LinkButton lnkbtnUpPage;
    protected LinkButton lnkbtnNextPage;
    protected LinkButton lnkbtnLastPage;
    protected TextBox txtJumpTo;
    protected Button btnGo;

    /// <summary>
    /// Rows per page, used both in the Find call and in the page-count division.
    /// </summary>
    private Int32 PageSize = 20;
    protected void Page_Load(object sender, EventArgs e)
    {
        AdminUtility.CheckAdmin();
        //验证权限
        if (!MIROVIA.Services.SystemAdminService.CheckAdminPower(AdminPowerType.可授课区域管理))
        {
            // Redirect ends the response, so the rest of Page_Load does not run for an admin
            // without this power.
            Response.Redirect("err.htm");
        }

        if (!this.Page.IsPostBack)
        {
            province_bind();
            // City choices are loaded by client script when the province changes, which is why
            // DataFill reads the posted ddlCity form value instead of the server control.
            ddlProvince.Attributes.Add("onchange", "XmlCityPost(this);");
            DataFill(1);
        }
    }

    /// <summary>
    /// 绑定省
    /// </summary>
    private void province_bind()
    {
        string SQL = "select provinceID,province from Area_province";

        // AppendDataBoundItems keeps items declared in the markup ahead of the bound provinces
        // instead of replacing them.
        ddlProvince.AppendDataBoundItems = true;
        ddlProvince.DataSource = MIROVIA.Services.AreaService.Instance().GetDataSet(SQL);
        ddlProvince.DataValueField = "provinceID";
        ddlProvince.DataTextField = "province";
        ddlProvince.DataBind();
    }

    private void DataFill(Int32 currentPage)
    {
        Int32 TotalRecord = 0;
        // Where 1=1 lets each optional filter be appended with a leading and.
        string strSQL = "From CanTeachAddress c Where 1=1";
        int provinceId;
        // A value of 0 or a non-numeric value adds no province filter; only the parsed integer is
        // put into the query text.
        if (ddlProvince.SelectedValue != "0" && int.TryParse(ddlProvince.SelectedValue, out provinceId))
        {
            strSQL += " and c.ProvinceID=" + provinceId;
        }
        int cityId;
        // A missing ddlCity value fails TryParse, so no city filter is added.
        if (Request["ddlCity"] != "0" && int.TryParse(Request["ddlCity"], out cityId))
        {
            strSQL += " and c.CityID=" + cityId;
        }
        
        string strSQLs = " Order by c.ID desc";
        // Find returns one page of rows and writes the total matching count into TotalRecord
        // through ref.
        IList data = PersistenceService.Instance().Find(currentPage, PageSize, ref TotalRecord, strSQL, null, strSQLs);

        DL_CanTeachAddress_List.DataSource = data;
        DL_CanTeachAddress_List.DataBind();

        lblTotalRecord.Text = TotalRecord.ToString();
        // Page count is the ceiling of total / PageSize; for example, 45 records give
        // ceiling(2.25) = 3, and 0 records give 0.
        lblPageInfo.Text = Math.Ceiling((Convert.ToDouble(TotalRecord) / Convert.ToDouble(PageSize))).ToString();
        lblCurrentPage.Text = currentPage.ToString();
        txtJumpTo.Text = lblCurrentPage.Text;
        //总页数为1
        if (DL_CanTeachAddress_List.Items.Count == 0 || lblPageInfo.Text == "1")
        {
            // All four links are disabled on an empty list or a single page; otherwise all are
            // enabled, and the Up and Next handlers stop at the ends.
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

    //查询按钮事件
    protected void btnFind_Click(object sender, EventArgs e)
    {
        DataFill(1);
    }

    //首页
    protected void lnkbtnFirstPage_Click(object sender, EventArgs e)
    {
        DataFill(1);
    }

    /// <summary>
    /// 上一页
    /// </summary>
    protected void lnkbtnUpPage_Click(object sender, EventArgs e)
    {
        int currentPage = Convert.ToInt32(lblCurrentPage.Text);
        // From page 1, Up reloads page 1 instead of asking for page 0.
        if (currentPage == 1)
        {
            DataFill(1);
        }
        else
        {
            DataFill(currentPage - 1);
        }
    }

    /// <summary>
    /// 下一页
    /// </summary>
    protected void lnkbtnNextPage_Click(object sender, EventArgs e)
    {
        int currentPage = Convert.ToInt32(lblCurrentPage.Text);
        // On the last page, Next reloads the same page; for example, page 3 of 3 stays on 3.
        if (currentPage == Convert.ToInt32(lblPageInfo.Text))
        {
            DataFill(currentPage);
        }
        else
        {
            DataFill(currentPage + 1);
        }
    }

    //尾页
    protected void lnkbtnLastPage_Click(object sender, EventArgs e)
    {
        DataFill(Convert.ToInt32(lblPageInfo.Text));
    }

    protected void btnGo_Click(object sender, EventArgs e)
    {
        // Non-numeric input goes back to page 1. A number outside 1 to the page count only resets
        // the box to the current page, without reloading.
        if (Utility.Utility.IsNum(txtJumpTo.Text.Trim()))
        {
            int goPageTemp = Convert.ToInt32(txtJumpTo.Text.Trim());
            if (goPageTemp <= Convert.ToInt32(lblPageInfo.Text) && goPageTemp > 0)
            {
                DataFill(goPageTemp);
            }
            else
            {
                txtJumpTo.Text = lblCurrentPage.Text;
            }
        }
        else
        {
            DataFill(1);
        }
    }
    /// <summary>
    /// Like btnFind_Click, this reloads from page 1 with the current filters.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        DataFill(1);
    }
}
