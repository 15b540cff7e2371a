/*
 * Shows a paged list of sent-mail records, newest first. Page_Load only checks the admin login;
 * there is no separate permission check. It loads page 1 on the first request. DataFill asks
 * SendMailService for one page and the total count, binds the DataList, and writes the total, the
 * page count and the current page into labels. The paging handlers read those labels back on each
 * postback to work out the next page.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Utility;
using DomainModel.Entities;
using MIROVIA.Services;

public partial class Lanletia_Send_Mail_Index : System.Web.UI.Page
{ 
    /// <summary>
    /// Used both as the Find page size and as the divisor for the page count.
    /// </summary>
    int PageSize = 20;
    protected void Page_Load(object sender, EventArgs e)
    {
        AdminUtility.CheckAdmin();
        if (!this.Page.IsPostBack)
        {
            DataFill(1);

        }
    }

    #region  数据处理==================
    private void DataFill(int currentPage)
    {
        SendMailService SendMailDAL = SendMailService.Instance();
        int totalRecord = 0;
        string strFrom = "from SendMail";
        // ID Desc breaks ties between rows with the same CreateDate, so the order between pages
        // stays the same.
        string strOrder= " Order By CreateDate Desc,ID Desc";
        // totalRecord is filled through ref and drives the labels below.
        System.Collections.IList sendMailList = SendMailDAL.Find(strFrom, strOrder, currentPage, PageSize, ref totalRecord);
      
        this.DL_Send_Mail_List.DataSource = sendMailList;
        this.DL_Send_Mail_List.DataBind();
        lblTotalRecord.Text = totalRecord.ToString();
        // The page count rounds up. For example, 41 records give 41/20 = 2.05, which shows as "3".
        // No records show "0".
        lblPageInfo.Text = Math.Ceiling((Convert.ToDouble(totalRecord) / PageSize)).ToString();
        this.lblCurrentPage.Text = currentPage.ToString();
        this.txtJumpTo.Text = lblCurrentPage.Text;

        #region  设置按钮是否可用
        // Paging links are turned off as a group for an empty list or a single page.
        if (DL_Send_Mail_List.Items.Count == 0 || lblPageInfo.Text == "1")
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
        // Previous on page 1 reloads page 1.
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
        // Next on the last page reloads that page.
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
            // An out-of-range number only resets the box. Non-numeric input goes to page 1.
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
    protected void Button1_Click(object sender, EventArgs e)
    {
        this.DataFill(1);
    }
}
