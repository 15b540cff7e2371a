/*
 * Shows the logged-in student's tutoring orders as paged HTML, with four tabs that each filter by
 * order state. Every request reads the user ID from a cookie. Page_Load restores the active tab's
 * filter from ViewState before any click handler runs. Tab and pager handlers all end in DataFill,
 * which saves the filter, asks StudentOrderService.Find for one page and updates the pager labels.
 * BindList then renders each order by filling the static template in GetOneList. The pager
 * handlers read their position back from lblCurrentPage and lblPageInfo, so those labels hold the
 * state between postbacks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using MIROVIA.Services;
using System.Text;
using DomainModel;
using DomainModel.Entities;
using MIROVIA.Enums;
using Utility;
using MIROVIA.AF.Cache;
using Web;

namespace Web.SMember
{
    public class MyOrders : Page
    {
        protected HtmlGenericControl li_1;
        protected LinkButton LinkButton1;
        protected HtmlGenericControl li_2;
        protected LinkButton LinkButton2;
        protected HtmlGenericControl li_3;
        protected LinkButton LinkButton3;
        protected HtmlGenericControl li_4;
        protected LinkButton LinkButton4;
        protected Literal LtOrderCount;
        protected Label lblTotalRecord;
        protected Label lblPageInfo;
        protected Label lblCurrentPage;
        protected LinkButton lnkbtnFirstPage;
        protected LinkButton lnkbtnUpPage;
        protected LinkButton lnkbtnNextPage;
        protected LinkButton lnkbtnLastPage;
        protected TextBox txtJumpTo;
        protected Button btnGo;

        protected string _Title = ConfigData.Title;
        /// <summary>
        /// One shared instance from StudentOrderService.Instance(); every page fetch in DataFill
        /// goes through it.
        /// </summary>
        private StudentOrderService studentOrderService = StudentOrderService.Instance();
        private string userID = string.Empty;
        /// <summary>
        /// The "From … Where …" fragment passed to Find. It is kept in ViewState so that later page
        /// clicks query the same tab.
        /// </summary>
        private string queryString = string.Empty;
        
        protected void Page_Load(object sender, EventArgs e)
        {
            // Re-read on every request, with single quotes doubled before the ID is placed inside
            // quotes in queryString.
            userID = EscapeQueryValue(UserService.Instance().GetUserIDCookies());

            // Default filter for a first load, which excludes succeeded orders; on a first load it
            // is replaced at once when LinkButton1_Click runs.
            queryString = " From StudentOrder Where UserID='" + userID
                + "' and OrderState!=" + (int)OrderState.Succeed + " ";
            // Page_Load runs before postback event handlers, so this restores the active tab's
            // filter before a pager click reaches DataFill.
            if (ViewState["queryString"] != null) queryString = ViewState["queryString"].ToString();

            if (!Page.IsPostBack)
            {
                // An empty or null user ID means no login cookie, so the page alerts and redirects
                // instead of querying.
                if (string.IsNullOrEmpty(userID))
                {
                    Jscript.AlertAndRedirect("您 未登录或长时间未操作，请重新登录！", "/Default.aspx");

                }
                else
                {
                    // A first visit opens on the first tab, which sets the filter and loads page
                    // 1.
                    LinkButton1_Click(sender, e);
                }
            }
        }

        /// <summary>
        /// 转义查询语句中的字符串值
        /// </summary>
        private static string EscapeQueryValue(string value)
        {
            // Doubles each single quote, e.g. O'Neil becomes O''Neil, so the value cannot close
            // the quoted literal; null passes through as null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 加载列表
        /// </summary>
        /// <param name="lists">学生订单列表</param>
        private void BindList(IList lists)
        {
            // A null list and an empty list both show the same red empty-list message in
            // LtOrderCount.
            if (lists != null)
            {
                StringBuilder temp = new StringBuilder();
                if (lists.Count > 0)
                {
                    // Each item is cast to StudentOrder, and the HTML blocks are concatenated in
                    // the order Find returned them.
                    foreach (StudentOrder row in lists)
                    {
                        temp.Append(GetOneList(row));
                    }
                    LtOrderCount.Text = temp.ToString();
                }
                else
                {
                    LtOrderCount.Text = "<div style=\"text-align:center;\"><span style=\"color:red;\">暂无家教订单</span></div>";
                }
            }
            else
            {
                LtOrderCount.Text = "<div style=\"text-align:center;\"><span style=\"color:red;text-align:center;\">暂无家教订单</span></div>";
            }
        }
        /// <summary>
        /// 每页条数
        /// </summary>
        private static int PageSize = 20;

        /// <summary>
        /// 单条订单模板
        /// </summary>
        private static string template = @"<ul class=""dingdan_nr"">
<li class=""bianhao"">订单编号：{OrderSarialNo}           　　　　{成交时间：2010-10-23}</li>
<li>
    <dl>
      <dt>{Grade}</dt>
      <dd class=""sty02"" style=""line-height:66px;"">{Science}</dd>
      <dd class=""sty001"">{CreateDate}</dd>
      <dd class=""sty01""><span class=""gey"" id=""MyOrders_{OrderID}"">{OrderState}</span></dd>
      <dd class=""sty04""><span class=""red"">{ApplicationCount}次</span>       {ApplicationSee}</dd>
      <dd class=""sty01""><a href=""/StudentOrderDetail.aspx?OrderID={OrderID}"">订单详情</a> </dd>
      <dd class=""sty010"">{Cancel}</dd>
    </dl>
</li>
</ul>
";

        /// <summary>
        /// 一条数据详情
        /// </summary>
        /// <param name="studentOrder">学生订单实体</param>
        /// <returns>文本html</returns>
        private string GetOneList(StudentOrder studentOrder)
        {
            // Replace returns new strings, so the shared static template itself is never changed.
            string temp = template;
            if (studentOrder != null)
            {
                //成交时间：2010-10-23}
                if (studentOrder.OrderState == OrderState.Succeed)
                {
                    // The template contains this whole braced text as a literal token. Succeeded
                    // orders get the deal date from LastModified; all others get nothing.
                    temp = temp.Replace("{成交时间：2010-10-23}", "成交时间：" + studentOrder.LastModified.ToShortDateString());
                }
                else
                {
                    temp = temp.Replace("{成交时间：2010-10-23}", string.Empty);
                }
                // Refresh, cancel and edit links appear only for ongoing orders with no
                // applications; every other case clears the {Cancel} token.
                if (studentOrder.OrderState == OrderState.Ongoing)
                {
                    //如果没有家教申请,允许撤销.
                    if (studentOrder.ApplicationCount < 1)
                    {
                        //学生订单--撤销
                        temp = temp.Replace("{Cancel}", "<a href=\"JavaScript:SMember_MyOrders.Refresh('{OrderID}');\" id=\"DoMyOrders_Refresh_{OrderID}\">【刷新】</a><br><a href=\"JavaScript:SMember_MyOrders.Cancel('{OrderID}');\" id=\"DoMyOrders_{OrderID}\">【撤销】</a><br><a href=\"CommitOrders.aspx?F=Edit&OrderID={OrderID}\">【修改】</a>");
                    }
                    else
                    {
                        temp = temp.Replace("{Cancel}", "");
                    }
                }
                else
                {
                    temp = temp.Replace("{Cancel}", "");
                }
                temp = temp.Replace("{OrderState}", OrderStateHelper.GetOrderStateName(studentOrder.OrderState));
                temp = temp.Replace("{Grade}", studentOrder.Grade.ToString());
                temp = temp.Replace("{Science}", studentOrder.Science.ToString());
                // The "CreateDate" slot shows RefreshTime, which matches the RefreshTime-first
                // sort used in DataFill.
                temp = temp.Replace("{CreateDate}", studentOrder.RefreshTime.ToString());
                temp = temp.Replace("{ApplicationCount}", studentOrder.ApplicationCount.ToString());
                // The link to view applications appears only when at least one application exists;
                // the count itself is always shown.
                if (studentOrder.ApplicationCount > 0)
                {
                    temp = temp.Replace("{ApplicationSee}", "<br><a href=\"MyOrderApplication.aspx?OrderID="
                        + studentOrder.OrderID.ToString() + "\" class=\"rz_link\">查看申请</a>");
                }
                else
                {
                    temp = temp.Replace("{ApplicationSee}", "");
                }
                // This must run after the {Cancel} replacement, because those links carry
                // {OrderID} tokens; Replace substitutes every occurrence.
                temp = temp.Replace("{OrderID}", studentOrder.OrderID.ToString());
                // The displayed serial number is the OrderID itself.
                temp = temp.Replace("{OrderSarialNo}", studentOrder.OrderID.ToString());
            }
            else
            {
                // A null order adds nothing to the list.
                return "";
            }
            return temp;
        }

        /// <summary>
        /// 绑定列表
        /// </summary>
        /// <param name="currentPage">当前页数</param>
        private void DataFill(int currentPage)
        {
            // Saved before querying, so the next postback's Page_Load restores the filter used
            // here.
            ViewState["queryString"] = queryString;
            int recordCount = 0;
            // Sorts by RefreshTime, then CreateDate, newest first. recordCount comes back by ref
            // as the total across all pages, not this page's count.
            IList lists = studentOrderService.Find(queryString, " Order By RefreshTime Desc,CreateDate Desc ", currentPage, PageSize, ref recordCount);
            if (lists != null)
            {
                BindList(lists);
                this.lblTotalRecord.Text = recordCount.ToString();//订单条数
                
                // Total pages, rounded up. For example, 45 records with PageSize 20 gives
                // Ceiling(2.25) = 3.
                this.lblPageInfo.Text = Math.Ceiling((double)recordCount / (double)PageSize).ToString();
                this.lblCurrentPage.Text = currentPage.ToString();
                this.txtJumpTo.Text = this.lblCurrentPage.Text;
                //总页数是否等于1
                if (lblPageInfo.Text == "1")
                {
                    lnkbtnFirstPage.Enabled = false;
                    lnkbtnUpPage.Enabled = false;
                    lnkbtnNextPage.Enabled = false;
                    lnkbtnLastPage.Enabled = false;
                }
                else
                {
                    // This branch also runs when there are 0 records, because the page count is
                    // then "0", not "1".
                    lnkbtnFirstPage.Enabled = true;
                    lnkbtnUpPage.Enabled = true;
                    lnkbtnNextPage.Enabled = true;
                    lnkbtnLastPage.Enabled = true;
                }
            }
            else
            {
                // Only reached when Find returns null; the pager labels keep their previous
                // values.
                LtOrderCount.Text = "<span style=\"color:red;\">暂时不存在记录</span>";
            }
        }

        protected string GetOrderState(object orderState)
        {
            // A null state gives a fixed unknown-state text; any other value is looked up by its
            // string form.
            if (orderState == null)
            {
                return "未知状态";
            }
            return OrderStateHelper.GetOrderStateName(orderState.ToString());
        }
        /// <summary>
        /// 查找
        /// </summary>
        protected void btnFind_Click(object sender, EventArgs e)
        {
            this.DataFill(1);
        }
        /// <summary>
        /// 首页
        /// </summary>
        protected void lnkbtnFirstPage_Click(object sender, EventArgs e)
        {
            this.DataFill(1);
        }
        /// <summary>
        /// 上页
        /// </summary>
        protected void lnkbtnUpPage_Click(object sender, EventArgs e)
        {
            // Page 1 reloads itself rather than going to page 0.
            int intLbPageNumber = Convert.ToInt32(lblCurrentPage.Text);
            if (intLbPageNumber == 1)
            {
                this.DataFill(1);
            }
            else
            {
                this.DataFill(intLbPageNumber - 1);
            }
        }
        /// <summary>
        /// 下页
        /// </summary>
        protected void lnkbtnNextPage_Click(object sender, EventArgs e)
        {
            int intLbPageNumber = Convert.ToInt32(lblCurrentPage.Text);
            // On the last page, a click on next reloads the same page.
            if (intLbPageNumber == Convert.ToInt32(lblPageInfo.Text))
            {
                this.DataFill(intLbPageNumber);

            }
            else
            {  
                this.DataFill(intLbPageNumber + 1);
            }
        }
        /// <summary>
        /// 尾页
        /// </summary>
        protected void lnkbtnLastPage_Click(object sender, EventArgs e)
        {
            // Jumps to the page count shown in lblPageInfo.
            this.DataFill(Convert.ToInt32(lblPageInfo.Text));
        }
        /// <summary>
        /// 页面跳转
        /// </summary>
        protected void btnGo_Click(object sender, EventArgs e)
        {
            // A valid number outside 1..page count only resets the text box and fetches nothing.
            // Any text that Utility.IsNum rejects loads page 1.
            if (Utility.Utility.IsNum(this.txtJumpTo.Text.Trim()))
            {
                int CurrentPageNum = Convert.ToInt32(txtJumpTo.Text.Trim());
                if (CurrentPageNum > Convert.ToInt32(lblPageInfo.Text) || CurrentPageNum <= 0)
                {
                    this.txtJumpTo.Text = this.lblCurrentPage.Text;
                }
                else
                {
                    this.DataFill(CurrentPageNum);
                }
            }
            else
            {
                this.DataFill(1);
            }
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            DataFill(1);
        }
        /// <summary>
        /// All-orders tab: every order of the user except cancelled ones. Each tab marks its own li
        /// as "on" and disables its own button, so the active tab can't be clicked again.
        /// </summary>
        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            this.queryString = " From StudentOrder Where UserID='" + userID
                + "' and OrderState!=" + (int)OrderState.Cancel + " ";
            li_1.Attributes["Class"] = "on";
            li_2.Attributes["Class"] = "";
            li_3.Attributes["Class"] = "";
            li_4.Attributes["Class"] = "";
            this.LinkButton1.Enabled = false;
            this.LinkButton2.Enabled = true;
            this.LinkButton3.Enabled = true;
            this.LinkButton4.Enabled = true;
            DataFill(1);
        }
        /// <summary>
        /// Tab for ongoing orders only.
        /// </summary>
        protected void LinkButton2_Click(object sender, EventArgs e)
        {
            this.queryString = " From StudentOrder Where UserID='" + userID
                + "' and OrderState=" + (int)OrderState.Ongoing + " ";
            li_1.Attributes["Class"] = "";
            li_2.Attributes["Class"] = "on";
            li_3.Attributes["Class"] = "";
            li_4.Attributes["Class"] = "";
            this.LinkButton1.Enabled = true;
            this.LinkButton2.Enabled = false;
            this.LinkButton3.Enabled = true;
            this.LinkButton4.Enabled = true;
            DataFill(1);
        }
        /// <summary>
        /// Tab for succeeded orders only.
        /// </summary>
        protected void LinkButton3_Click(object sender, EventArgs e)
        {
            this.queryString = " From StudentOrder Where UserID='" + userID
                + "' and OrderState=" + (int)OrderState.Succeed + " ";
            li_1.Attributes["Class"] = "";
            li_2.Attributes["Class"] = "";
            li_3.Attributes["Class"] = "on";
            li_4.Attributes["Class"] = "";
            this.LinkButton1.Enabled = true;
            this.LinkButton2.Enabled = true;
            this.LinkButton3.Enabled = false;
            this.LinkButton4.Enabled = true;
            DataFill(1);
        }
        /// <summary>
        /// Tab for closed orders only.
        /// </summary>
        protected void LinkButton4_Click(object sender, EventArgs e)
        {
            this.queryString = " From StudentOrder Where UserID='" + userID
                + "' and OrderState=" + (int)OrderState.Close + " ";
            li_1.Attributes["Class"] = "";
            li_2.Attributes["Class"] = "";
            li_3.Attributes["Class"] = "";
            li_4.Attributes["Class"] = "on";
            this.LinkButton1.Enabled = true;
            this.LinkButton2.Enabled = true;
            this.LinkButton3.Enabled = true;
            this.LinkButton4.Enabled = false;
            DataFill(1);
        }
    }
}
