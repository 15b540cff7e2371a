/*
 * Lists open student tutoring orders in text mode with paging. DataFill rebuilds the query each
 * time: GetRequest turns query-string filters into a condition fragment in view state, the sort
 * comes from DropDownList1, the page size from view state, and province and city cookies add
 * location filters. PersistenceService.Find returns one page and the total record count; BindLists
 * renders rows by filling placeholders in the template from GetShowWord. The paging buttons read
 * the current page and page count back from labels, which persist across postbacks.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using DomainModel.Entities;
using MIROVIA.Services;
using Utility;
using MIROVIA.AF.Persistence;
using System.Text;
using HT.DNTRequest;
using MIROVIA.Enums;
using MIROVIA.AF.Cache;
using System.Text.RegularExpressions;

namespace Web
{
    public partial class StudentList : MIROVIA.PageBase.PageBase
    {
        /// <summary>
        /// Rows per page; SetPageSize overwrites it from ViewState["PageSize"] before each query,
        /// so 20 is only the default.
        /// </summary>
        int PageSize = 20;
        protected string[] WordOrImgList = new string[] { "Word", "Img" };//0=文字模式 1=图像模式
        protected string[] WrodButtonUrl = new string[] { "images/display_mode_list.gif", "images/display_mode_list_act.gif" };
        protected string[] ImgButtonUrl = new string[] { "images/display_mode_text.gif", "images/display_mode_text_act.gif" };
        /// <summary>
        /// One row per page size (20, 40, 80); column 0 is the normal image and column 1 the
        /// highlighted one shown for the active size.
        /// </summary>
        protected string[,] PageSizeArea = { { "images/item_amount_20.gif", "images/item_amount_20_act.gif" },
                                             { "images/item_amount_40.gif", "images/item_amount_40_act.gif" },
                                             { "images/item_amount_80.gif", "images/item_amount_80_act.gif" } };

        protected string[] UserStandingCssArrey = { "on", "off", "off", "off" };
        string[] values = new string[2];

        /// <summary>
        /// SEO is applied on every request; the list itself is loaded here only on the first GET,
        /// and postbacks reload it through the button handlers.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            SEOService.Instance().SetSEO(this.Page);
            if (!Page.IsPostBack)
            {
                DataFill(1);
            }
        }

        /// <summary>
        /// 显示文字模式的列表样式
        /// index=0 标题列;index=1 每行数据;
        /// </summary>
        /// <returns>
        /// index=0 标题列;index=1 每行数据;
        /// </returns>
        protected string[] GetShowWord()
        {
            // Element 0 is the column header markup and element 1 the row template whose brace
            // placeholders GetWordList(StudentOrder) replaces once per order.
            string[] str = new string[2];
            StringBuilder WordTitle = new StringBuilder();
            WordTitle.Append("<dl class=\"liebiao\" id=\"liebiao\">");
            WordTitle.Append("\t<dt class=\"tou01\">订单编号/联系人</dt>");
            WordTitle.Append("\t<dd id=\"lie01\">报酬</dd>");
            WordTitle.Append("\t<dd class=\"lie02\">求教科目</dd>");
            WordTitle.Append("\t<dd class=\"lie03\">地址</dd>");
            WordTitle.Append("\t<dd class=\"lie04\">学员年级</dd>");
            WordTitle.Append("\t<dd class=\"lie05\">对教员的其它要求</dd>");
            WordTitle.Append("\t<dd class=\"lie06\">发布时间</dd>");
            WordTitle.Append("  <dd id=\"lie07\">查看详情</dd>");
            WordTitle.Append("</dl>");

            StringBuilder WordList = new StringBuilder();
            WordList.Append("<dl class=\"liebiao\">\n");
            #region 列表模式
            WordList.Append("\t<dt class=\"tou01\"><span class=\"red_font14\"><span class=\"red_font14\">{OrderID}</span></span><br />");
            WordList.Append("  联系人：<a href=\"StudentOrderDetail.aspx?OrderID={ID}\" target=\"_blank\">{UserName}</a><br /><img src=\"images/collection_fold.jpg\" /><a href=\"{Collection}\" target=\"_blank\">收藏</a>&nbsp;&nbsp;<img src=\"images/zhanneixin.gif\" /><a href=\"{NewMessage}\" target=\"_blank\">站内信</a></dt>\n");
            WordList.Append("\t<dd class=\"lie01\">{报酬}</dd>\n");
            WordList.Append("\t<dd class=\"lie02\">{求教科目}</dd>\n");
            WordList.Append("\t<dd class=\"lie03\">{地址}</dd>\n");
            WordList.Append("\t<dd class=\"lie04\">{学员年级}</dd>\n");
            WordList.Append("\t<dd class=\"lie05\">{对教员的其它要求}</dd>\n");
            // The timestamp-shaped token is only a placeholder; GetWordList replaces it with the
            // order's RefreshTime.
            WordList.Append("\t<dd class=\"lie06\">{2009-11-23 14:11:44}</dd>\n");
            WordList.Append("<dd class=\"lie07\"><a href=\"StudentOrderDetail.aspx?OrderID={ID}\" target=\"_blank\">查看详情</a>{StudentOrderStateName}</dd>\n");
            WordList.Append("</dl>");

            #endregion

            str[0] = WordTitle.ToString();
            str[1] = WordList.ToString();
            return str;
        }

        /// <summary>
        /// Rebuilds the filter fragment from the query string on every call, so filters come only
        /// from the URL, never from earlier view state. Each parameter that is missing or empty
        /// falls back to a placeholder text, and that text is used as a sentinel meaning no filter.
        /// </summary>
        void GetRequest()
        {
            ViewState["SelectSqlStr"] = string.Empty;
            ViewState["SelectOrderby"] = string.Empty;
            string str_OrderID = string.Empty;
            string str_StudentName = string.Empty;
            string str_StudentOrderGrade = string.Empty;
            string str_StudentOrderScience = string.Empty;
            str_OrderID = Request.QueryString["StudentOrderSarialNumber"] == null ? "请输入学员订单编号" : string.IsNullOrEmpty(Request.QueryString["StudentOrderSarialNumber"].ToString()) ? "请输入学员订单编号" : Utility.Utility.SqlIn(Server.UrlDecode(Request.QueryString["StudentOrderSarialNumber"].ToString()));
            // Any character other than letters, digits or underscore drops the order-number
            // filter, for example "AB-12" is ignored while "AB12" gives S.OrderID='AB12'.
            Regex regex = new Regex(@"([^a-zA-Z0-9_]+)");
            if (regex.IsMatch(str_OrderID))
            {
                str_OrderID = "请输入学员订单编号";
            }
            if (str_OrderID != "请输入学员订单编号")
            {
                ViewState["SelectSqlStr"] = ViewState["SelectSqlStr"] + " and S.OrderID='" + str_OrderID.Trim() + "'";
            }
            str_StudentName = Request.QueryString["StudentName"] == null ? "请输入学员用户名" : string.IsNullOrEmpty(Request.QueryString["StudentName"].ToString()) ? "请输入学员用户名" : Utility.Utility.SqlIn(Server.UrlDecode(Request.QueryString["StudentName"].ToString()));
            if (str_StudentName != "请输入学员用户名")
            {
                // Quotes in the name are doubled and the value is matched anywhere inside
                // S.UserName.
                ViewState["SelectSqlStr"] = ViewState["SelectSqlStr"] + " and S.UserName like '%" + str_StudentName.Trim().Replace("'", "''") + "%'";
            }
            int intGrade;
            str_StudentOrderGrade = Request.QueryString["StudentOrderGrade"] == null ? "求教年级" : string.IsNullOrEmpty(Request.QueryString["StudentOrderGrade"].ToString()) ? "求教年级" : Utility.Utility.SqlIn(Server.UrlDecode(Request.QueryString["StudentOrderGrade"].ToString()));
            if (str_StudentOrderGrade != "求教年级")
            {
                // Enum.Parse accepts a GradeState name or number and the integer value goes into
                // the condition; a value that matches neither makes Enum.Parse throw.
                intGrade = (int)(GradeState)Enum.Parse(typeof(GradeState), str_StudentOrderGrade.ToString());
                ViewState["SelectSqlStr"] = ViewState["SelectSqlStr"] + " and S.Grade = " + intGrade;
            }

            str_StudentOrderScience = Request.QueryString["StudentOrderScience"] == null ? "请输入学员订单求教科目" : string.IsNullOrEmpty(Request.QueryString["StudentOrderScience"].ToString()) ? "请输入学员订单求教科目" : Utility.Utility.SqlIn(Server.UrlDecode(Request.QueryString["StudentOrderScience"].ToString()));
            if (str_StudentOrderScience != "请输入学员订单求教科目")
            {
                ViewState["SelectSqlStr"] = ViewState["SelectSqlStr"] + " and S.Science like '%" + str_StudentOrderScience.Replace("'", "''") + "%'";
            }
            // This default ordering is replaced right after in DataFill by
            // DropDownList1.SelectedValue.
            ViewState["SelectOrderby"] = ViewState["SelectOrderby"] + " order by S.RefreshTime desc, S.CreateDate desc";
        }

        /// <summary>
        /// 自定义数据填充
        /// </summary>
        private void DataFill(int currentPage)
        {
            // GetRequest must run first because it resets both view-state entries used below, and
            // SetPageSize must run before Find so PageSize matches the chosen size.
            GetRequest();
            ViewState["SelectOrderby"] = DropDownList1.SelectedValue;
            SetPageSize();

            int pageCount = 0;
            // Orders in the deleted, closed or awaiting-review states are always excluded; the URL
            // filters are appended after these conditions.
            string str_sql = "From StudentOrder S Where S.OrderState!=" + (int)OrderState.删除订单 + "  and S.OrderState!=" + (int)OrderState.Close + "  and S.OrderState!=" + (int)OrderState.等待审核 + " " + ViewState["SelectSqlStr"].ToString();
            MIROVIA.Services.Cookie cookie = new MIROVIA.Services.Cookie();
            string cookieprovince = cookie.getCookie("ProvinceID");
            int provinceid = 0;
            // A province filter is added only for IDs greater than 1 and a city filter only for
            // IDs greater than 0; missing or non-numeric cookies add nothing.
            if (int.TryParse(cookieprovince, out provinceid) && provinceid > 1)
            {
                str_sql = str_sql + " and S.ProvinceID=" + provinceid;
            }
            string cookiecity = cookie.getCookie("CityID");
            int cityid = 0;
            if (int.TryParse(cookiecity, out cityid) && cityid > 0)
            {
                str_sql = str_sql + " and S.CityID=" + cityid;
            }
            cookie = null;
            // Find returns the requested page and, through pageCount, the total number of matching
            // records, not the number of pages.
            IList lists = PersistenceService.Instance().Find(currentPage, PageSize, ref pageCount, str_sql, null, ViewState["SelectOrderby"].ToString());
            BindLists(lists);
            lblTotalRecord.Text = pageCount.ToString();
            // Pages are the total rounded up, for example 45 records at 20 per page give 3; with
            // no records the text is "0".
            lblPageInfo.Text = Math.Ceiling((double)pageCount / PageSize).ToString();
            lblPageInfo1.Text = lblPageInfo.Text;
            lblCurrentPage.Text = currentPage.ToString();
            lblCurrentPage1.Text = currentPage.ToString();
            lblCurrentPage.Text = currentPage.ToString();
            txtJumpTo.Text = lblCurrentPage.Text;
            // The four navigation links are disabled only when there is exactly one page.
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

        protected void lnkbtnFirstPage_Click(object sender, EventArgs e)
        {
            DataFill(1);
        }
        /// <summary>
        /// The current page is read back from the label, so the previous page never goes below 1.
        /// </summary>
        protected void lnkbtnUpPage_Click(object sender, EventArgs e)
        {
            int CurrentPage = System.Convert.ToInt32(lblCurrentPage.Text);
            if (CurrentPage == 1)
            {
                DataFill(1);
            }
            else
            {
                DataFill(CurrentPage - 1);
            }
        }
        /// <summary>
        /// On the last page the same page is reloaded instead of going past the page count.
        /// </summary>
        protected void lnkbtnNextPage_Click(object sender, EventArgs e)
        {
            int CurrentPage = System.Convert.ToInt32(lblCurrentPage.Text);
            if (CurrentPage == System.Convert.ToInt32(lblPageInfo.Text))
            {
                DataFill(CurrentPage);
            }
            else
            {
                DataFill(CurrentPage + 1);
            }
        }
        protected void lnkbtnLastPage_Click(object sender, EventArgs e)
        {
            DataFill(System.Convert.ToInt32(lblPageInfo.Text));
        }

        /// <summary>
        /// 转到下某一页
        /// </summary>
        protected void btnGo_Click(object sender, EventArgs e)
        {
            // A number outside 1 to the page count only resets the box to the current page without
            // reloading, for example 5 when there are 3 pages; non-numeric input loads page 1.
            if (Utility.Utility.IsNum(txtJumpTo.Text.Trim()))
            {
                int i = System.Convert.ToInt32(txtJumpTo.Text.Trim());
                if (i > System.Convert.ToInt32(lblPageInfo.Text) || i <= 0)
                {
                    txtJumpTo.Text = lblCurrentPage.Text;
                }
                else
                {
                    DataFill(i);
                }
            }
            else
            {
                DataFill(1);
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            DataFill(1);
        }

        /// <summary>
        ///  根据IList显示文字模式的列表样式
        /// </summary>
        /// <param name="lists"></param>
        private void BindLists(IList lists)
        {
            ltTeacherListTitle.Text = GetShowWord()[0].ToString();
            RepeaterTeacherList.Text = GetWordList(lists);
        }

        public string GetGenderName(string boolstr)
        {
            // Case and surrounding spaces are ignored; any value other than "true" yields the
            // female label.
            if (boolstr.ToLower().Trim() == "true")
            {
                return "男";
            }
            else
            {
                return "女";
            }
        }
        /// <summary>
        /// A null or empty list renders the no-records message once; null entries are skipped, and
        /// every entry is cast to StudentOrder by the foreach.
        /// </summary>
        protected string GetWordList(IList lists)
        {
            StringBuilder str = new StringBuilder();
            if (lists != null)
            {
                if (lists.Count > 0)
                {
                    foreach (StudentOrder model in lists)
                    {
                        if (model != null)
                        {
                            str.Append(GetWordList(model));
                        }
                    }
                }
                else
                {
                    str.Append(GetNoRecords());
                }
            }
            else
            {
                str.Append(GetNoRecords());
            }
            return str.ToString();
        }

        private string GetNoRecords()
        {
            return "<div style=\"text-align:center; font-size:16px; font-weight:bold;color:red;\">暂不存在数据</div>";
        }

        /// <summary>
        /// 得到Model样式数据
        /// 单行数据绑定是使用
        /// </summary>
        /// <returns></returns>
        protected string GetWordList(StudentOrder model)
        {
            if (model != null)
            {
                string str = GetShowWord()[1].ToString();
                str = str.Replace("{OrderID}", model.OrderID.ToString());
                str = str.Replace("{UserName}", Server.HtmlEncode(model.UserName));
                str = str.Replace("{学员年级}", model.Grade.ToString());
                str = str.Replace("{求教科目}", Server.HtmlEncode(model.Science));
                str = str.Replace("{地址}", Server.HtmlEncode(model.Address));
                // Prices below 1 show a negotiable-price label; others are printed with no
                // decimals, for example 150.6 becomes 151.
                str = str.Replace("{报酬}", model.Price < 1 ? "面议" : model.Price.ToString("F0"));
                // Only the first part of Others, as returned by LeftStr with length 20, is shown
                // in the row.
                str = str.Replace("{对教员的其它要求}", Server.HtmlEncode(Utility.Utility.LeftStr(model.Others, 20)));
                str = str.Replace("{2009-11-23 14:11:44}", model.RefreshTime.ToString());
                // {ID} also takes the OrderID, so both detail links use the order number.
                str = str.Replace("{ID}", model.OrderID.ToString());//模板替代
                str = str.Replace("{NewMessage}", MessageService.Instance().GetNewMessageUrl(model.UserName));
                str = str.Replace("{Collection}", CollectionService.Instance().GetCollectionUrl(model.UserName));
                // Only orders in the Succeed state get the red completed note under the details
                // link.
                if (model.OrderState == OrderState.Succeed)
                {
                    str = str.Replace("{StudentOrderStateName}", "<br><span style=\"color:red;\">订单已成交</span>");
                }
                else
                {
                    str = str.Replace("{StudentOrderStateName}", "");
                }
                return str;
            }
            return string.Empty;
        }

        /// <summary>
        /// 每页显示20行记录
        /// </summary>
        protected void ImageButton_20_Click(object sender, ImageClickEventArgs e)
        {
            // The chosen size is stored as text in view state, the highlighted image is switched,
            // and the list restarts at page 1 because page numbers differ per size.
            ViewState["PageSize"] = "20";
            SetThisPageSize();
            DataFill(1);
        }

        /// <summary>
        /// 每页显示40行记录
        /// </summary>
        protected void ImageButton_40_Click(object sender, ImageClickEventArgs e)
        {
            ViewState["PageSize"] = "40";
            SetThisPageSize();
            DataFill(1);
        }

        /// <summary>
        /// 每页显示80行记录
        /// </summary>
        protected void ImageButton_80_Click(object sender, ImageClickEventArgs e)
        {
            ViewState["PageSize"] = "80";
            SetThisPageSize();
            DataFill(1);
        }

        /// <summary>
        /// 改变显示行数时，图片改变
        /// </summary>
        protected void SetThisPageSize()
        {
            if (ViewState["PageSize"] == null)
            {
                ViewState["PageSize"] = "20";
            }
            if (string.IsNullOrEmpty(ViewState["PageSize"].ToString()))
            {
                ViewState["PageSize"] = "20";
            }
            switch (ViewState["PageSize"].ToString())
            {
                case "20":
                    ImageButton_20.ImageUrl = PageSizeArea[0, 1].ToString();
                    ImageButton_40.ImageUrl = PageSizeArea[1, 0].ToString();
                    ImageButton_80.ImageUrl = PageSizeArea[2, 0].ToString();
                    break;
                case "40":
                    ImageButton_20.ImageUrl = PageSizeArea[0, 0].ToString();
                    ImageButton_40.ImageUrl = PageSizeArea[1, 1].ToString();
                    ImageButton_80.ImageUrl = PageSizeArea[2, 0].ToString();
                    break;
                case "80":
                    ImageButton_20.ImageUrl = PageSizeArea[0, 0].ToString();
                    ImageButton_40.ImageUrl = PageSizeArea[1, 0].ToString();
                    ImageButton_80.ImageUrl = PageSizeArea[2, 1].ToString();
                    break;
                default:
                    ImageButton_20.ImageUrl = PageSizeArea[0, 1].ToString();
                    ImageButton_40.ImageUrl = PageSizeArea[1, 0].ToString();
                    ImageButton_80.ImageUrl = PageSizeArea[2, 0].ToString();
                    break;
            }
        }

        //初始化页面行数
        protected void SetPageSize()
        {
            if (ViewState["PageSize"] == null)
            {
                PageSize = 20;
                return;
            }
            if (string.IsNullOrEmpty(ViewState["PageSize"].ToString()))
            {
                PageSize = 20;
                return;
            }
            try
            {
                int.TryParse(ViewState["PageSize"].ToString(), out PageSize);
            }
            catch
            {
                PageSize = 20;
            }
        }

        /// <summary>
        /// An empty selection is ignored; otherwise btnGo_Click reloads using the page number in
        /// the jump box, so the new sort keeps the current page.
        /// </summary>
        protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(DropDownList1.SelectedValue))
            {
                return;
            }
            ViewState["SelectOrderby"] = string.Empty;
            ViewState["SelectOrderby"] = DropDownList1.SelectedValue;
            btnGo_Click(sender, e);
        }

        //上一页
        protected void FontPage_Click(object sender, ImageClickEventArgs e)
        {
            // The image buttons reuse the previous and next link handlers, so both sets of
            // controls page the same way.
            lnkbtnUpPage_Click(sender, e);
        }
        //下一页
        protected void NextPage_Click(object sender, ImageClickEventArgs e)
        {
            lnkbtnNextPage_Click(sender, e);
        }
    }
}
