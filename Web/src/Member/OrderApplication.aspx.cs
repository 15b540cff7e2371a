/*
 * Lists the student-order applications that belong to the signed-in teacher, 10 per page, under
 * four tabs: all, applying, succeeded and cancelled. Each tab handler stores a query fragment in
 * ViewState, marks its tab and calls DataFill(1). DataFill reads that fragment back, pages through
 * StudentOrderService.Find and passes the rows to BindList. BindList fills the HTML template once
 * per application through GetBindString. The paging links and the jump box work from the labels
 * DataFill writes, so they keep whichever tab filter is stored in ViewState.
 */
#region Using
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Caching;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
#endregion
namespace Web.Member
{
    public partial class OrderApplication : System.Web.UI.Page
    {
        protected string _Title = ConfigData.Title;
        protected void Page_Load(object sender, EventArgs e)
        {
            // On the first load, after the login check, the first tab handler is called directly.
            // The page therefore opens on the unfiltered list with that tab highlighted.
            if (!this.Page.IsPostBack)
            {
                if (!MIROVIA.Services.TeacherService.Instance().CheckTeacherUser())//不存在用户正常访问订单管理
                {
                    Utility.Jscript.AlertAndRedirect("请登录！", MIROVIA.Services.UserService.Instance().GetGoToLoginUrl(Request.Url.ToString()));
                    return;

                }
                else
                {
                    //默认加载

                 
                    LinkButton1_Click(sender, e);

                }


            }

        }
        #region BindList

        /// <summary>
        /// A null list and a list with no items both show the same no-applications text instead of
        /// an empty area.
        /// </summary>
        private void BindList(System.Collections.IList lists)
        {
            if (lists == null)
            {
                ltOrderApplication.Text = "无申请";
                return;
            }
            if (lists.Count < 1)
            {
                ltOrderApplication.Text = "无申请";
                return;
            }
            System.Text.StringBuilder tmpScript = new System.Text.StringBuilder();
            // Each item is cast to StudentOrderApplication, so the list must hold only that type.
            foreach (DomainModel.Entities.StudentOrderApplication application in lists)
            {
                tmpScript.Append(GetBindString(application));
            }

            this.ltOrderApplication.Text = tmpScript.ToString();
        }
        /// <summary>
        /// Builds one row by replacing the placeholders of template one after another. A null
        /// application yields an empty string. Each call loads the related StudentOrder by OrderID,
        /// so rendering a page costs one extra lookup per row.
        /// </summary>
        private string GetBindString(DomainModel.Entities.StudentOrderApplication studentOrderApplication)
        {
            string bindString = template;
            if (studentOrderApplication != null)
            {
                bindString = bindString.Replace("{OrderID}", studentOrderApplication.OrderID);
                DomainModel.Entities.StudentOrder studentOrder = MIROVIA.Services.StudentOrderService.Instance().GetStudentOrderByOrderID(studentOrderApplication.OrderID);
                if (studentOrder != null)
                {

                    // The deal-time placeholder becomes the order's LastModified only for an order
                    // in the Succeed state. For any other state the placeholder is removed.
                    if (studentOrder.OrderState == MIROVIA.Enums.OrderState.Succeed)
                    {
                        bindString = bindString.Replace("{成交时间：2010-10-23}", "成交时间：" + studentOrder.LastModified);
                    }
                    else
                    {
                        bindString = bindString.Replace("{成交时间：2010-10-23}", "");
                    }
                    bindString = bindString.Replace("{lookStudentOrder}", "<a href=\"/StudentOrderDetail.aspx?OrderID=" + studentOrder.OrderID.ToString() + "\" target=\"_blank\"><img src=\"/images/lianxixy2.jpg\" border=\"0\" /></a>");
                    // The student name is HTML-encoded and linked to the order detail page, which
                    // opens in a new window.
                    bindString = bindString.Replace("{studentName}", "<a href=\"/StudentOrderDetail.aspx?OrderID=" + studentOrder.OrderID.ToString() + "\" target=\"_blank\">" + Server.HtmlEncode(studentOrder.UserName) + "</a>");
                    bindString = bindString.Replace("{lookStudentOrder}", "");
                    // The favourite and site-message links are built from the student's UserName
                    // by CollectionService and MessageService.
                    bindString = bindString.Replace("{Collection}", MIROVIA.Services.CollectionService.Instance().GetCollectionUrl(studentOrder.UserName));
                    bindString = bindString.Replace("{NewMessage}", MIROVIA.Services.MessageService.Instance().GetNewMessageUrl(studentOrder.UserName));
                }
                else
                {
                    // When no order matches the OrderID, the deal-time, student-name and
                    // order-link placeholders are blanked.
                    bindString = bindString.Replace("{成交时间：2010-10-23}", "");
                    bindString = bindString.Replace("{studentName}", "");
                    bindString = bindString.Replace("{lookStudentOrder}", "");
                }
                // The application title is HTML-encoded. CreateDate is printed with the default
                // DateTime formatting of the server.
                bindString = bindString.Replace("{studentOrderApplicationTitle}", Server.HtmlEncode(studentOrderApplication.Title));
                bindString = bindString.Replace("{ApplicationTime}", studentOrderApplication.CreateDate.ToString());
                // The detail link passes the Ajax detail page for this application ID to the
                // client function OrderApplication.showWin.
                bindString = bindString.Replace("{applicationDetail}", "<a href=\"#rhis\" onclick=\"OrderApplication.showWin('url','/Ajax/StudentOrderApplicatonDetail.aspx?ID=" + studentOrderApplication.ID + "','',480,0);\">【查看】</a>");
                // A Succes state is shown in red. Every other state is shown as the text returned
                // by StudentOrderApplicationStateHelper.
                bindString = bindString.Replace("{ApplicationState}", (studentOrderApplication.StudentOrderApplicationState == MIROVIA.Enums.StudentOrderApplicationState.Succes) ? "<span style=\"color:red;\">成功</span>" : MIROVIA.Enums.StudentOrderApplicationStateHelper.GetStudentOrderApplicationStateHelper(studentOrderApplication.StudentOrderApplicationState));
                // The application ID gives the state cell the id ApplicationState_ID_ followed by
                // the number. The cancel link below gets a matching ApplicationState_cancel_ID_
                // id.
                bindString = bindString.Replace("{ApplicationID}", studentOrderApplication.ID.ToString());

                // Only an application still in the Applying state gets a cancel link, which calls
                // OrderApplication.cancel with its ID. For any other state {cancel} becomes empty.
                string cannel = (studentOrderApplication.StudentOrderApplicationState != MIROVIA.Enums.StudentOrderApplicationState.Applying) ? "" : "<a href=\"javascript:OrderApplication.cancel('" + studentOrderApplication.ID.ToString() + "')\" id=\"ApplicationState_cancel_ID_" + studentOrderApplication.ID.ToString() + "\">【撤销】</a>";
                bindString = bindString.Replace("{cancel}", cannel);
                // {OrderState} is always blanked.
                bindString = bindString.Replace("{OrderState}", "");
                return bindString;
            }
            else
            {
                return string.Empty;
            }
        }
        #endregion BindList



        #region DataFill 绑定数据

        /// <summary>
        /// Ten rows per page. For example, 23 applications give a page-count label of ceil(2.3) =
        /// 3.
        /// </summary>
        private int PageSize = 10;
        /// <summary>
        /// The filter in use for this request. It starts empty on every new page instance and is
        /// refilled from ViewState in DataFill.
        /// </summary>
        private string queryString = string.Empty;
        /// <summary>
        /// Loaded from the user-ID cookie when the page object is constructed, before any event
        /// runs. DataFill and all four tab handlers read its SarialNumber.
        /// </summary>
        DomainModel.Entities.Teacher ui = MIROVIA.Services.TeacherService.Instance().GetModelByID(MIROVIA.Services.UserService.Instance().GetUserIDCookies());
        private void DataFill(int currentPage)
        {
            if (ui == null)
            {
                Utility.Jscript.AlertAndRedirect("请登录！", MIROVIA.Services.UserService.Instance().GetGoToLoginUrl(Request.Url.ToString()));
                return;
            }
            // A tab filter saved in ViewState takes precedence. If none is stored, the unfiltered
            // query for this teacher's serial number is used, which matches the first tab.
            if ((this.ViewState["queryString"] != null) && (!string.IsNullOrEmpty(this.ViewState["queryString"].ToString())))
            {
                queryString = this.ViewState["queryString"].ToString();
            }
            if (string.IsNullOrEmpty(queryString))
            {
                queryString = " From StudentOrderApplication Where 1=1 and TeacherSerialNo='" + ui.SarialNumber + "' ";
            }

            int totalCount = 0;
            MIROVIA.Services.StudentOrderService studentOrderService = MIROVIA.Services.StudentOrderService.Instance();
            // Rows are ordered newest first by CreateDate. totalCount comes back by reference and
            // counts every row that matches the filter.
            System.Collections.IList lists = studentOrderService.Find(queryString, " Order By CreateDate Desc ", currentPage, PageSize, ref totalCount);
            // When Find returns null nothing is rebound, so the previous rows and labels stay on
            // the page.
            if (lists != null)
            {
                this.BindList(lists);
                lblTotalRecord.Text = totalCount.ToString();
                lblPageInfo.Text = (Math.Ceiling((double)totalCount / (double)PageSize)).ToString();
                lblCurrentPage.Text = currentPage.ToString();
                this.txtJumpTo.Text = lblCurrentPage.Text;
                // The navigation links are disabled only when the page count is exactly 1.
                if (lblPageInfo.Text == "1")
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


        }
        #endregion

        #region Button 事件
        protected void btnFind_Click(object sender, EventArgs e)
        {
            this.DataFill(1);
        }
        #endregion

        #region  LinkButtonClick


        protected void lnkbtnFirstPage_Click(object sender, EventArgs e)
        {
            this.DataFill(1);
        }

        protected void lnkbtnUpPage_Click(object sender, EventArgs e)
        {
            // The previous-page link stops at page 1.
            int currentPage = Convert.ToInt32(lblCurrentPage.Text);
            if (currentPage == 1)
            {
                this.DataFill(1);

            }
            else
            {
                this.DataFill(currentPage - 1);
            }
        }

        protected void lnkbtnNextPage_Click(object sender, EventArgs e)
        {
            int currentPage = Convert.ToInt32(lblCurrentPage.Text);
            // The next-page link stays on the last page instead of moving past lblPageInfo.
            if (currentPage == Convert.ToInt32(lblPageInfo.Text))
            {
                this.DataFill(currentPage);
            }
            else
            {
                this.DataFill(currentPage + 1);
            }

        }

        protected void lnkbtnLastPage_Click(object sender, EventArgs e)
        {
            this.DataFill(Convert.ToInt32(lblPageInfo.Text));

        }

        protected void btnGo_Click(object sender, EventArgs e)
        {
            if (Utility.Utility.IsNum(this.txtJumpTo.Text.Trim()))//是否为数字
            {
                int JumpToPageIndex = Convert.ToInt32(txtJumpTo.Text.Trim());
                // An out-of-range number restores the box to the current page and does not reload.
                // Non-numeric text loads page 1.
                if (JumpToPageIndex > Convert.ToInt32(lblPageInfo.Text) || JumpToPageIndex <= 0)
                {
                    txtJumpTo.Text = lblCurrentPage.Text;
                    return;
                }
                this.DataFill(JumpToPageIndex);
            }
            else
            {
                this.DataFill(1);
            }

        }
        #endregion

        /// <summary>
        /// Reloads page 1 with whichever filter is currently stored in ViewState.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            this.DataFill(1);
        }

        /// <summary>
        /// The HTML row template. GetBindString replaces each braced placeholder, including the
        /// literal deal-time placeholder. These placeholders must match the Replace calls character
        /// for character, or the raw placeholder text will appear in the output.
        /// </summary>
        private string template = "<ul class=\"dingdan_nr\"><li class=\"bianhao\">订单编号：{OrderID}           　　　　{成交时间：2010-10-23}</li><li>	<dl>	  <dt>{studentOrderApplicationTitle}</dt>	  <dd class=\"sty001\">{ApplicationTime}</dd>	  <dd class=\"sty01\">{applicationDetail}</dd>	  <dd class=\"sty01\" id=\"ApplicationState_ID_{ApplicationID}\">{ApplicationState}</dd>	  <dd class=\"sty02\">	 	 <div class=\"xue\"><img src=\"/images/guanli_23.jpg\" width=\"14\" height=\"14\" />&nbsp;{studentName}</div>		 <div class=\"xue2\"><img src=\"/images/collection_fold.jpg\" width=\"15\" height=\"13\" />&nbsp;<a href=\"{Collection}\" target=\"_blank\">收藏</a>&nbsp;&nbsp;&nbsp;<img src=\"/images/zhanneixin.gif\" />&nbsp;<a href=\"{NewMessage}\" target=\"_blank\">站内信</a></div>	  </dd>	  <dd class=\"sty04\">       {lookStudentOrder}</dd>	  <dd class=\"sty03\">{cancel}</dd>	</dl></li></ul>\n";



        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            // The first tab lists all of this teacher's applications. Each tab handler writes its
            // own filter into ViewState before calling DataFill, so later paging postbacks keep
            // that filter.
            this.ViewState["queryString"] = " From StudentOrderApplication Where 1=1 and TeacherSerialNo='" + ui.SarialNumber + "' ";

            // The active tab's li gets the class "on" and its LinkButton is disabled. The other
            // three tabs are cleared and their buttons enabled.
            li1.Attributes["Class"] = "on";
            li2.Attributes["Class"] = "";
            li3.Attributes["Class"] = "";
            li4.Attributes["Class"] = "";
            LinkButton1.Enabled = false;
            LinkButton2.Enabled = true;
            LinkButton3.Enabled = true;
            LinkButton4.Enabled = true;
            DataFill(1);

        }

        protected void LinkButton2_Click(object sender, EventArgs e)
        {
            // The second tab adds a condition on the integer value of the Applying state.
            this.ViewState["queryString"] = " From StudentOrderApplication Where 1=1 and TeacherSerialNo='" + ui.SarialNumber + "'  and StudentOrderApplicationState=" + (int)MIROVIA.Enums.StudentOrderApplicationState.Applying + " ";

            li1.Attributes["Class"] = "";
            li2.Attributes["Class"] = "on";
            li3.Attributes["Class"] = "";
            li4.Attributes["Class"] = "";
            LinkButton1.Enabled = true;
            LinkButton2.Enabled = false;
            LinkButton3.Enabled = true;
            LinkButton4.Enabled = true;
            DataFill(1);

        }

        protected void LinkButton3_Click(object sender, EventArgs e)
        {
            // The third tab filters on the integer value of the Succes state.
            this.ViewState["queryString"] = " From StudentOrderApplication Where 1=1 and TeacherSerialNo='" + ui.SarialNumber + "'  and StudentOrderApplicationState=" + (int)MIROVIA.Enums.StudentOrderApplicationState.Succes + " ";
            li1.Attributes["Class"] = "";
            li2.Attributes["Class"] = "";
            li3.Attributes["Class"] = "on";
            li4.Attributes["Class"] = "";
            LinkButton1.Enabled = true;
            LinkButton2.Enabled = true;
            LinkButton3.Enabled = false;
            LinkButton4.Enabled = true;
            DataFill(1);
        }

        protected void LinkButton4_Click(object sender, EventArgs e)
        {
            // The fourth tab filters on the Cancel state value. Tab highlighting and the reset to
            // page 1 follow the same pattern as the other tabs.
            this.ViewState["queryString"] = " From StudentOrderApplication Where 1=1 and TeacherSerialNo='" + ui.SarialNumber + "'  and StudentOrderApplicationState=" + (int)MIROVIA.Enums.StudentOrderApplicationState.Cancel + " ";
            li1.Attributes["Class"] = "";
            li2.Attributes["Class"] = "";
            li3.Attributes["Class"] = "";
            li4.Attributes["Class"] = "on";
            LinkButton1.Enabled = true;
            LinkButton2.Enabled = true;
            LinkButton3.Enabled = true;
            LinkButton4.Enabled = false;
            DataFill(1);
        }
    }
}
