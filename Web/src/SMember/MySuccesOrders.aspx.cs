/*
 * Lists the logged-in student's orders with OrderState 2, ten per page and newest first, with
 * first, previous, next, last and jump-to paging controls. DataFill runs the query and binding for
 * a given page number and writes the current page and page count into labels. On postback, the
 * paging handlers parse those label texts to work out the next page, so the labels hold the paging
 * state. A user without an ID cookie is sent to the home page on first load.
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

namespace Web.SMember
{
    public class MySuccesOrders : System.Web.UI.Page
    {
        protected Repeater rptStudentOrders;
        protected Label lblTotalRecord;
        protected Label lblPageInfo;
        protected Label lblCurrentPage;
        protected LinkButton lnkbtnFirstPage;
        protected LinkButton lnkbtnUpPage;
        protected LinkButton lnkbtnNextPage;
        protected LinkButton lnkbtnLastPage;
        protected TextBox txtJumpTo;
        protected Button btnGo;

        #region 声明变量
        protected string _Title = ConfigData.Title;
        #endregion
        //分页用到的变量
        private int PageSize = 10;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                if (string.IsNullOrEmpty(UserService.Instance().GetUserIDCookies()))
                {
                    Utility.Jscript.AlertAndRedirect("您 未登录或长时间未操作，请重新登录！", "/Default.aspx");
                    return;
                }
                DataFill(1);
            }
        }

        private void DataFill(int currentPage)
        {
            string userID = UserService.Instance().GetUserIDCookies();

            int RecordCount = 0;
            StudentOrderService ser = StudentOrderService.Instance();
            // The user ID goes into the query text with single quotes doubled, so an ID containing
            // a quote stays inside the string literal. RecordCount comes back by reference as the
            // total number of matching rows across all pages.
            IList orders = ser.Find(" From StudentOrder Where UserID='" + (userID ?? string.Empty).Replace("'", "''") + "' and OrderState=2 ", " Order By CreateDate Desc ", currentPage, PageSize, ref RecordCount);
            if (orders != null)
            {
                this.rptStudentOrders.DataSource = orders;
                this.rptStudentOrders.DataBind();
                lblTotalRecord.Text = RecordCount.ToString();
                // The page count rounds up: 23 records with PageSize 10 give 2.3, shown as 3, and
                // zero records give 0.
                lblPageInfo.Text = Math.Ceiling((Double)RecordCount / (double)PageSize).ToString();
                lblCurrentPage.Text = currentPage.ToString();
                txtJumpTo.Text = lblCurrentPage.Text;

                // No rows or a single page disables all four links. With zero records the page
                // count is 0, not 1, so the Items.Count test covers that case.
                if (rptStudentOrders.Items.Count == 0 || lblPageInfo.Text == "1")//当只有一页时
                {
                    //待上一页与待下一页翻页按钮
                    lnkbtnFirstPage.Enabled = false;
                    lnkbtnUpPage.Enabled = false;
                    lnkbtnNextPage.Enabled = false;
                    lnkbtnLastPage.Enabled = false;
                }
                else
                {
                    //首页与上一页翻页按钮处理
                    lnkbtnFirstPage.Enabled = true;
                    // With more than one page, all four links are enabled even on the first or
                    // last page; the click handlers clamp the page number instead.
                    lnkbtnUpPage.Enabled = true;

                    //下一页与末页翻页按钮处理
                    lnkbtnNextPage.Enabled = true;
                    lnkbtnLastPage.Enabled = true;
                }
            }
        }
        /// <summary>
        /// 用于显示订单的状态
        /// </summary>
        /// <param name="orderState"></param>
        /// <returns></returns>
        protected string GetOrderState(object orderState)
        {
            // A null state returns a fixed label; any other value goes to the helper in its string
            // form.
            if (orderState == null)
            {
                return "未知状态";
            }

            return MIROVIA.Enums.OrderStateHelper.GetOrderStateName(orderState.ToString());
        }


        protected void btnFind_Click(object sender, System.EventArgs e)
        {
            DataFill(1);
        }
        protected void lnkbtnFirstPage_Click(object sender, System.EventArgs e)
        {
            DataFill(1);
        }

        protected void lnkbtnUpPage_Click(object sender, System.EventArgs e)
        {
            // The current page is parsed from the label DataFill set, and on page 1 the previous
            // link reloads page 1.
            int currentPage = System.Convert.ToInt32(lblCurrentPage.Text);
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
            int currentPage = System.Convert.ToInt32(lblCurrentPage.Text);
            // On the last page, the next link reloads the same page. For example, page 3 of 3
            // stays on 3, and page 2 of 3 moves to 3.
            if (currentPage == System.Convert.ToInt32(lblPageInfo.Text))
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
            DataFill(System.Convert.ToInt32(lblPageInfo.Text));
        }

        protected void btnGo_Click(object sender, System.EventArgs e)
        {
            if (Utility.Utility.IsNum(txtJumpTo.Text.Trim()))
            {
                int currentPage = System.Convert.ToInt32(txtJumpTo.Text.Trim());
                // An out-of-range number, such as 0 or anything above the page count, restores the
                // box to the current page without reloading.
                if (currentPage > System.Convert.ToInt32(lblPageInfo.Text) || currentPage <= 0)
                {
                    txtJumpTo.Text = lblCurrentPage.Text;
                    return;
                }
                DataFill(currentPage);
                return;
            }
            // Text that is not a number falls through to page 1.
            DataFill(1);
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            DataFill(1);
        }
    }
}
