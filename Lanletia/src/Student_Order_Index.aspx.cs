/*
 * Admin list of student orders, shown 20 to a page and filterable by province and city. After the
 * admin and power checks, the first load binds the provinces, attaches the client-side city script
 * and shows page 1. DataFill builds an HQL where clause from the selected province and the posted
 * ddlCity value. It asks SendMailService.Find for one page and the total count, binds the
 * DataList, and writes the total, page count and current page into labels. The paging handlers
 * read those labels back to choose the next page, and every call re-reads the filters currently
 * selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MIROVIA.AF.Persistence;
using MIROVIA.Services;
using MIROVIA.AF.Common;
using Utility;
using DomainModel.Entities;
using System.Web.SessionState;
using System.Collections;
using MIROVIA.Enums;

public partial class Lanletia_Student_Order_Index : System.Web.UI.Page
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.WebControls.DropDownList ddlProvince;
    protected System.Web.UI.WebControls.DropDownList ddlCity;
    protected System.Web.UI.WebControls.Button Button1;
    protected System.Web.UI.WebControls.DataList DL_Student_Order_List;
    protected System.Web.UI.WebControls.Label lblTotalRecord;
    protected System.Web.UI.WebControls.Label lblPageInfo;
    protected System.Web.UI.WebControls.Label lblCurrentPage;
    protected System.Web.UI.WebControls.LinkButton lnkbtnFirstPage;
    protected System.Web.UI.WebControls.LinkButton lnkbtnUpPage;
    protected System.Web.UI.WebControls.LinkButton lnkbtnNextPage;
    protected System.Web.UI.WebControls.LinkButton lnkbtnLastPage;
    protected System.Web.UI.WebControls.TextBox txtJumpTo;
    protected System.Web.UI.WebControls.Button btnGo;

    /// <summary>
    /// The same value is the page length passed to Find and the divisor for the page count.
    /// </summary>
    private int PageSize = 20; //如果要改变每一页显示的记录数量，改这里就可以了
    protected void Page_Load(object sender, EventArgs e)
    {
        AdminUtility.CheckAdmin();
        if (!SystemAdminService.CheckAdminPower(AdminPowerType.学员管理)) { Response.Redirect("err.htm"); }
        if (!this.Page.IsPostBack)
        {
            province_bind();//绑定省份
            ddlProvince.Attributes.Add("onchange", "XmlCityPost(this);");//辅导需求和简历省市联动
            DataFill(1);//绑定数据
        }
    }

    //绑定省份
    private void province_bind()
    {
        AreaService province = AreaService.Instance();
        string pro_str = "select provinceID,province from Area_province";
        System.Data.DataSet dataSet = province.GetDataSet(pro_str);
        ddlProvince.AppendDataBoundItems = true;
        ddlProvince.DataSource = dataSet;
        ddlProvince.DataValueField = "provinceID";
        ddlProvince.DataTextField = "province";
        ddlProvince.DataBind();
    }

    /// <summary>
    /// Used by the list template. For title "A" and id 5 it returns a link to WebUrl +
    /// "StudentOrderDetail.aspx?OrderID=5" that opens in a new window with the HTML-encoded text
    /// "A"; a null title or id yields an empty string.
    /// </summary>
    protected string GetUrl(object title, object id)
    {
        if (title == null || id == null) { return string.Empty; }
        return string.Format("<a href=\"{0}\" target=\"_blank\">{1}</a>", ConfigData.WebUrl.ToString() + "StudentOrderDetail.aspx?OrderID=" + id.ToString(), HttpUtility.HtmlEncode(title.ToString()));
    }

    /// <summary>
    /// Enum.Parse accepts either a member name or its numeric text, so the bound state column can
    /// hold either form; text that is neither throws.
    /// </summary>
    protected string GetOrderStateName(object state)
    {
        if (state == null) { return string.Empty; }
        OrderState orderState = (OrderState)Enum.Parse(typeof(OrderState), state.ToString());
        return OrderStateHelper.GetOrderStateName(orderState);
    }

    private void DataFill(int currentPage)
    {
        SendMailService service = SendMailService.Instance();
        int TotalRecord = 0;
        // "1=1" lets each optional filter be appended with a leading " and ".
        string strWhere="from StudentOrder s Where 1=1";
        int provinceId;
        // "0" means all provinces, and TryParse ensures that only an integer is ever concatenated
        // into the query text.
        if (ddlProvince.SelectedValue != "0" && int.TryParse(ddlProvince.SelectedValue, out provinceId))
        {
            strWhere += " and s.ProvinceID=" + provinceId.ToString();
        }
        int cityId;
        // The city comes from the raw form field because the city list is filled in the browser; a
        // missing field fails TryParse and adds no city filter.
        if (Request["ddlCity"] != "0" && int.TryParse(Request["ddlCity"], out cityId))
        {
            strWhere += " and s.CityID=" + cityId.ToString();
        }
        string orderBy = " Order By s.CreateDate Desc";
        // Find returns only the requested page and sets TotalRecord to the number of all matching
        // rows.
        IList orderList = service.Find(strWhere, orderBy, currentPage, PageSize, ref TotalRecord);
        DL_Student_Order_List.DataSource = orderList;
        DL_Student_Order_List.DataBind();
        lblTotalRecord.Text = TotalRecord.ToString();
        // The page count rounds up: 45 records / 20 = 2.25 gives "3", and 0 records gives "0".
        lblPageInfo.Text = Math.Ceiling((double)TotalRecord / PageSize).ToString();
        lblCurrentPage.Text = currentPage.ToString();
        txtJumpTo.Text = lblCurrentPage.Text;
        // With no rows or a single page, all four links are disabled; otherwise all four stay
        // enabled, and the click handlers below keep the page number within range.
        if (DL_Student_Order_List.Items.Count == 0 || lblPageInfo.Text == "1")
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
        // The current page is read back from the label that DataFill wrote; on page 1, Previous
        // reloads page 1.
        int currentPage = Convert.ToInt32(lblCurrentPage.Text);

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
        // On the last page, Next reloads the same page instead of moving past the end.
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
        // Jumps to the page count held in the label, for example page 3 when 45 records are
        // listed.
        DataFill(Convert.ToInt32(lblPageInfo.Text));
    }

    protected void btnGo_Click(object sender, EventArgs e)
    {
        // An out-of-range number only restores the box to the current page without rebinding; text
        // that is not numeric reloads page 1.
        if (Utility.Utility.IsNum(txtJumpTo.Text.Trim()))
        {
            int jumpto = Convert.ToInt32(txtJumpTo.Text.Trim());
            if (jumpto > Convert.ToInt32(lblPageInfo.Text) || jumpto <= 0)
            {
                txtJumpTo.Text = lblCurrentPage.Text;
            }
            else
            {
                DataFill(jumpto);
            }
        }
        else
        {
            DataFill(1);
        }
    }
    /// <summary>
    /// Both Button1 handlers, like btnFind_Click, restart at page 1 with the filters currently
    /// chosen.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        DataFill(1);
    }
    protected void Button1_Click1(object sender, EventArgs e)
    {
        DataFill(1);
    }
}
