/*
 * Public teacher search: query-string filters become a parameterised where clause, matching
 * teachers are fetched a page at a time, and each row fills an HTML template in a text layout or a
 * photo layout. DataFill drives every rebind. It calls GetRequest to rebuild the clause and the
 * values array, adds province and city filters from cookies, queries TeacherService and passes the
 * rows to BindLists. Page size and display mode live in ViewState, while current page and page
 * count are read back from labels, so every pager, size, mode and sort handler ends in DataFill.
 */
using System;
using System.Web.UI;
using System.Text;
using System.Collections;
using MIROVIA.Services;
using System.Web.UI.HtmlControls;
using MIROVIA.AF.Cache;
using Utility;
using DomainModel.Entities;
using System.Web;
using System.Text.RegularExpressions;
using MIROVIA.PageBase;
using MIROVIA.Enums;
using Web.Controls;

namespace Web
{
    /// <summary>
    /// 教师列表
    /// </summary>
    public partial class TeacherList : PageBase
    {
        /// <summary>
        /// Stored in ViewState so the chosen size survives postbacks; it is 20 while nothing has
        /// been stored.
        /// </summary>
        int PageSize { get { return ViewState["PageSize"] == null ? 20 : (int)ViewState["PageSize"]; } set { ViewState["PageSize"] = value; } }
        /// <summary>
        /// Positional parameters for the ? placeholders that GetRequest writes into the where
        /// clause. Slot i must match the i-th placeholder, so GetRequest replaces the array on
        /// every call.
        /// </summary>
        string[] values = new string[6];
        /// <summary>
        /// Display-mode names stored in ViewState["WordOrImg"]; index 0 is the fallback that
        /// SetImgOrWordButtonImgUrl sets when no mode is stored.
        /// </summary>
        protected string[] WordOrImgList = new string[2] { "Word", "Img" };
        /// <summary>
        /// Button images per mode: index 0 is the normal image and index 1 the highlighted "_act"
        /// image.
        /// </summary>
        protected string[] WrodButtonUrl = new string[2] { "images/display_mode_list.gif", "images/display_mode_list_act.gif" };
        protected string[] ImgButtonUrl = new string[2] { "images/display_mode_text.gif", "images/display_mode_text_act.gif" };
        /// <summary>
        /// One row each for page sizes 20, 40 and 80; column 0 is the normal image and column 1 the
        /// highlighted one, as SetThisPageSize picks them.
        /// </summary>
        protected string[,] PageSizeArea = new string[3, 2] { { "images/item_amount_20.gif","images/item_amount_20_act.gif"},
                                                              { "images/item_amount_40.gif","images/item_amount_40_act.gif"},
                                                              { "images/item_amount_80.gif","images/item_amount_80_act.gif"} };
        /// <summary>
        /// One on/off entry per standing tab, read by the markup. GetRequest replaces the whole
        /// array when a standing is chosen, so exactly one entry is "on".
        /// </summary>
        protected string[] UserStandingCssArrey = new string[5] { "on", "off", "off", "off", "off" };


        /// <summary>
        /// Evaluated when the page object is constructed, so each request reads the current user's
        /// member type once; it decides whether rows get the online-appointment link.
        /// </summary>
        private MIROVIA.Enums.MemberType memberType = MIROVIA.Services.UserService.Instance().GetCurrentUserMemberType();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {

                // SEO and the page-size images are set only on first load; on postbacks ViewState
                // keeps the controls as they were.
                SEOService.Instance().SetSEO(Page);

                // DataFill runs before SetThisPageSize; both raise PageSize to at least 20.
                DataFill(1);

                SetThisPageSize();
            }
        }

        /// <summary>
        /// Returns two strings: [0] is the header row and [1] is a row template whose {…} tokens
        /// GetWordList(Teacher) replaces for each teacher. A fresh copy is built on every call.
        /// </summary>
        protected string[] GetShowWord()
        {
            string[] shwoWord = new string[2];
            StringBuilder showWordTitle = new StringBuilder();
            showWordTitle.Append("<dl class=\"liebiao\" id=\"liebiao\">\n");
            showWordTitle.Append("\t<dt class=\"tou01\">教员编号/姓名</dt>\n");
            showWordTitle.Append("\t<dd id=\"lie01\">认证</dd>\n");
            showWordTitle.Append("\t<dd class=\"lie02\">目前身份/学历</dd>\n");
            showWordTitle.Append("\t<dd class=\"lie03\">学校/专业</dd>\n");
            showWordTitle.Append("\t<dd class=\"lie04\">可教授课程</dd>\n");
            showWordTitle.Append("\t<dd class=\"lie05\">自我描述</dd>\n");
            showWordTitle.Append("\t<dd class=\"lie06\"> 登陆时间</dd>\n");
            showWordTitle.Append("  <dd id=\"lie07\">查看详情</dd>\n");
            showWordTitle.Append("</dl>\n");


            StringBuilder showWordList = new StringBuilder();
            showWordList.Append("<dl class=\"liebiao\">\n");
            // Every {Token} in this template needs a matching Replace call in
            // GetWordList(Teacher); any token without one is sent to the browser as literal text.
            showWordList.Append("\t<dt class=\"tou01\"><span class=\"red_font14\"><span class=\"red_font14\"><a href=\"Teacher_{TeacherDetailUrlID}.htm\" target=\"_blank\" title=\"用户名： {UserName}\n教  员：{UserRealName}\" style=\"text-decoration:none; color:#FF0000;\">{TeacherSarialNumber}</a></span></span><br />");
            showWordList.Append("  姓  名：<a href=\"Teacher_{TeacherDetailUrlID}.htm\" target=\"_blank\" title=\"用户名： {UserName}\n教  员：{UserRealName}\">{UserRealName}</a><br /><img src=\"images/collection_fold.jpg\" /><a href=\"{Collection}\" target=\"_blank\" title=\"收藏\n用户名： {UserName}\n教  员：{UserRealName}\">收藏</a>&nbsp;&nbsp;<img src=\"images/zhanneixin.gif\" /><a href=\"{NewMessage}\" target=\"_blank\" title=\"给\n用户名： {UserName}\n教  员：{UserRealName}\n 发站内信\">站内信</a></dt>\n");
            showWordList.Append("\t<dd class=\"lie01\">{认证}</dd>\n");
            showWordList.Append("\t<dd class=\"lie02\">{目前身份}<br />{目前学历}</dd>\n");
            showWordList.Append("\t<dd class=\"lie03\">{毕业就读学校}<br />{专业}</dd>\n");
            showWordList.Append("\t<dd class=\"lie04\">{可教授科目}</dd>\n");
            showWordList.Append("\t<dd class=\"lie05\">{自我描述特长}</dd>\n");
            showWordList.Append("\t<dd class=\"lie06\">{2009-11-23 14:11:44}</dd>\n");
            showWordList.Append("<dd class=\"lie07\"><a href=\"Teacher_{TeacherDetailUrlID}.htm\" target=\"_blank\" title=\"查看\n用户名： {UserName} \n教  员：{UserRealName}\n详情\">查看详情</a><br />{OnlineApplicationTeacher}</dd>\n");
            showWordList.Append("</dl>\n");

            shwoWord[0] = showWordTitle.ToString();
            shwoWord[1] = showWordList.ToString();
            return shwoWord;
        }

        /// <summary>
        /// Has the same two-part shape as GetShowWord, with an extra first column for the photo
        /// token that only GetImgList(Teacher) fills.
        /// </summary>
        protected string[] GetShowImg()
        {
            StringBuilder showImgTitle = new StringBuilder();
            StringBuilder showImgList = new StringBuilder();

            string[] showImg = new string[2];

            showImgTitle.Append("<dl class=\"liebiao\" id=\"liebiao\">\n");
            showImgTitle.Append("\t<dt class=\"tou1\">教员形象</dt>\n");
            showImgTitle.Append("\t<dd class=\"lie001\">教员编号/姓名</dt>\n");
            showImgTitle.Append("\t<dd id=\"lie01\">认证</dd>\n");
            showImgTitle.Append("\t<dd class=\"lie2\">目前身份/学历</dd>\n");
            showImgTitle.Append("\t<dd class=\"lie3\">学校/专业</dd>\n");
            showImgTitle.Append("\t<dd class=\"lie4\">可教授课程</dd>\n");
            showImgTitle.Append("\t<dd class=\"lie5\">自我描述</dd>\n");
            showImgTitle.Append("\t<dd class=\"lie6\"> 登陆时间</dd>\n");
            showImgTitle.Append("  <dd id=\"lie07\">查看详情</dd>\n");
            showImgTitle.Append("</dl>\n");

            showImgList.Append(" <dl class=\"liebiao\">\n");
            showImgList.Append("\t<dt class=\"tou1\"><a href=\"Teacher_{TeacherDetailUrlID}.htm\" target=\"_blank\" title=\"用户名： {UserName} \n教  员：{UserRealName}\">{教员图片}</a></dt>\n");
            showImgList.Append("\t<dd class=\"lie001\"><span class=\"red_font14\"><span class=\"red_font14\"><a href=\"Teacher_{TeacherDetailUrlID}.htm\" target=\"_blank\" style=\"text-decoration:none; color:#FF0000;\" title=\"查看\n用户名： {UserName}\n教  员：{UserRealName}\n详情\">{TeacherSarialNumber}</a></span></span><br />");
            showImgList.Append("  姓  名：<a href=\"Teacher_{TeacherDetailUrlID}.htm\" target=\"_blank\" title=\"查看\n用户名： {UserName}\n教  员：{UserRealName}\n详情\">{UserRealName}</a><br /><img src=\"images/collection_fold.jpg\" /><a href=\"{Collection}\" target=\"_blank\" title=\"收藏\n用户名： {UserName} \n教  员：{UserRealName}\">收藏</a>&nbsp;&nbsp;<img src=\"images/zhanneixin.gif\" /><a href=\"{NewMessage}\" target=\"_blank\" title=\"给\n用户名： {UserName}\n教  员：{UserRealName}\n发站内信\">站内信</a></dd>\n");
            showImgList.Append("\t<dd class=\"lie01\">{认证}</dd>\n");
            showImgList.Append("\t<dd class=\"lie2\">{目前身份}<br />{目前学历}</dd>\n");
            showImgList.Append("\t<dd class=\"lie3\">{毕业就读学校}<br />{专业}</dd>\n");
            showImgList.Append("\t<dd class=\"lie4\">{可教授科目}</dd>\n");
            showImgList.Append("\t<dd class=\"lie5\">{自我描述特长}</dd>\n");
            showImgList.Append("\t<dd class=\"lie6\">{2009-11-23 14:11:44} </dd>\n");
            showImgList.Append("<dd class=\"lie07\"><a href=\"Teacher_{TeacherDetailUrlID}.htm\" target=\"_blank\" title=\"查看\n用户名： {UserName}\n教  员：{UserRealName}\n详情\">查看详情</a><br />{OnlineApplicationTeacher}</dd>\n");
            showImgList.Append("</dl>\n");

            showImg[0] = showImgTitle.ToString();
            showImg[1] = showImgList.ToString();
            return showImg;
        }

        /// <summary>
        /// 处理Request,生成SQL查询条件
        /// </summary>
        private void GetRequest()
        {
            // Resets the where clause, the order-by text and the parameter array, so each call
            // builds them from scratch from the current query string.
            ViewState["SelectSqlStr"] = string.Empty;
            ViewState["SelectOrderby"] = string.Empty;
            values = new string[6];
            string standingValue = null;

            // Every filter follows one pattern. A missing or empty query value becomes a fixed
            // placeholder text, and the filter is applied later only when the value differs from
            // that text. Supplied values pass through Utility.SqlIn, and all except the serial
            // number are URL-decoded first.
            string SearchSarialNumber = Request.QueryString["TeacherSarialNumber"] == null ? "请输入教师编号" :
                                        string.IsNullOrEmpty(Request.QueryString["TeacherSarialNumber"].ToString()) ? "请输入教师编号" :
                                        Utility.Utility.SqlIn(Request.QueryString["TeacherSarialNumber"].ToString());

            // Any character other than letters, digits and underscore makes the serial number
            // count as not supplied. For example, "T_1024" is kept and "T-1024" is dropped.
            Regex regEx = new Regex("([^a-zA-Z0-9_]+)");
            if (regEx.IsMatch(SearchSarialNumber))
            {
                SearchSarialNumber = "请输入教师编号";
            }

            string select_country = Request.QueryString["CanTeachScience"] == null ? "科目选择" :
                                          string.IsNullOrEmpty(Request.QueryString["CanTeachScience"].ToString()) ? "科目选择" :
                                          Utility.Utility.SqlIn(Server.UrlDecode(Request.QueryString["CanTeachScience"].ToString()));

            string select_Area = Request.QueryString["select_Area"] == null ? "区域选择" :
                                                    string.IsNullOrEmpty(Request.QueryString["select_Area"].ToString()) ? "区域选择" :
                                                    Utility.Utility.SqlIn(Server.UrlDecode(Request.QueryString["select_Area"].ToString()));

            string select_TeacherStanding = Request.QueryString["Select_TeacherStanding"] == null ? "教师身份选择" :
                                            string.IsNullOrEmpty(Request.QueryString["Select_TeacherStanding"].ToString()) ? "教师身份选择" :
                                            Utility.Utility.SqlIn(Server.UrlDecode(Request.QueryString["Select_TeacherStanding"]));


            string gender = Request.QueryString["Select_Gender"] == null ? "性别" :
                                string.IsNullOrEmpty(Request.QueryString["Select_Gender"].ToString()) ? "性别" :
                                Utility.Utility.SqlIn(Server.UrlDecode(Request.QueryString["Select_Gender"].ToString()));

            string select_sort = Request.QueryString["Select_Sort"] == null ? "排序" :
                                string.IsNullOrEmpty(Request.QueryString["Select_Sort"].ToString()) ? "排序" :
                                Utility.Utility.SqlIn(Server.UrlDecode(Request.QueryString["Select_Sort"].ToString()));


            string select_school = Request.QueryString["Select_School"] == null ? "高校选择" :
                                   string.IsNullOrEmpty(Request.QueryString["Select_School"].ToString()) ? "高校选择" :
                                   Utility.Utility.SqlIn(Server.UrlDecode(Request.QueryString["Select_School"].ToString()));

            // The serial number is written into the clause in quotes rather than bound, so it adds
            // no ? and takes no slot in values.
            if (SearchSarialNumber != "请输入教师编号")
            {
                ViewState["SelectSqlStr"] = ViewState["SelectSqlStr"] + " and U.SarialNumber='" + SearchSarialNumber.Trim() + "'";
            }


            // The subject filter uses slot 0: the subject name is mapped to its ID through
            // CanTeachScienceService and wrapped as '%id%' for a LIKE match.
            if (select_country != "科目选择")
            {
                ViewState["SelectSqlStr"] = ViewState["SelectSqlStr"] + " and U.CanTeachScience  like ?";
                values[0] = '%' + CanTeachScienceService.Instance().GetCanTeachScienceID(select_country.Trim()) + '%';
            }
            else
            {
                // With no subject chosen the clause still carries a ? with a bound value, so slot
                // 0 is always used and the later slots keep their positions.
                ViewState["SelectSqlStr"] = ViewState["SelectSqlStr"] + " and U.CanTeachScience  != ?";
                values[0] = "'%%'";
            }

            if (select_Area != "区域选择")
            {
                // The area filter takes slot 1 in the same way, matching the text anywhere in
                // LiveAddress.
                ViewState["SelectSqlStr"] = ViewState["SelectSqlStr"] + " and U.LiveAddress like ?";
                values[1] = '%' + select_Area.Trim() + '%';
            }
            else
            {
                ViewState["SelectSqlStr"] = ViewState["SelectSqlStr"] + " and U.LiveAddress != ?";
                values[1] = "'%%'";
            }


            // Each known standing maps to a numeric TeacherStanding condition written straight
            // into the clause, with no slot. It also marks one tab "on" and paints one tab link
            // white.
            if (select_TeacherStanding != "教师身份选择")
            {
                switch (select_TeacherStanding.Trim())
                {
                    case "不限":
                        // The unrestricted choice adds no condition and highlights the first tab.
                        ViewState["SelectSqlStr"] = ViewState["SelectSqlStr"] + " ";
                        UserStandingCssArrey = new string[5] { "on", "off", "off", "off", "off" };
                        lbnUserStanding_0.Style.Add("color", "white");
                        break;
                    case "海归外籍人士":
                        ViewState["SelectSqlStr"] = ViewState["SelectSqlStr"] + " and U.TeacherStanding=3";
                        UserStandingCssArrey = new string[5] { "off", "off", "off", "on", "off" };
                        lbnUserStanding_3.Style.Add("color", "white");
                        break;
                    case "专业教师":
                        ViewState["SelectSqlStr"] = ViewState["SelectSqlStr"] + " and U.TeacherStanding=2";
                        UserStandingCssArrey = new string[5] { "off", "on", "off", "off", "off" };
                        lbnUserStanding_1.Style.Add("color", "white");
                        break;

                    case "专业人士其它":
                        UserStandingCssArrey = new string[5] { "on", "off", "off", "off", "off" };
                        ViewState["SelectSqlStr"] = ViewState["SelectSqlStr"] + " and U.TeacherStanding=4";
                        lbnUserStanding_0.Style.Add("color", "white");
                        break;
                    case "名校大学生":
                        ViewState["SelectSqlStr"] = ViewState["SelectSqlStr"] + " and U.TeacherStanding=1";
                        UserStandingCssArrey = new string[5] { "off", "off", "on", "off", "off" };
                        lbnUserStanding_2.Style.Add("color", "white");
                        break;
                    case "No1教员":
                        UserStandingCssArrey = new string[5] { "on", "off", "off", "off", "off" };
                        ViewState["SelectSqlStr"] = ViewState["SelectSqlStr"] + " and U.TeacherStanding=5";
                        lbnUserStanding_0.Style.Add("color", "white");
                        break;
                    case "才艺专栏":
                        UserStandingCssArrey = new string[5] { "off", "off", "off", "off", "on" };
                        // Matches teachers whose subject list contains any subject of the group
                        // that GetCaiYiZhuanLanSeachString collects.
                        ViewState["SelectSqlStr"] = ViewState["SelectSqlStr"] + GetCaiYiZhuanLanSeachString();
                        lbnUserStanding_4.Style.Add("color", "white");
                        break;
                    default:

                        // Any other standing text is kept in standingValue and matched exactly
                        // against U.Standing later, after the fixed slots.
                        standingValue = select_TeacherStanding;
                        lbnUserStanding_0.Style.Add("color", "white");
                        break;
                }
            }
            else
            {
                
                 // With no standing in the URL, the first tab link is shown as active.
                 lbnUserStanding_0.Style.Add("color", "white");
            }

            if (gender != "性别")
            {
                // Only the two exact gender labels add a condition (1 for the male label, 0 for
                // the female label); any other text filters nothing.
                if (gender.Trim() == "男")
                {
                    ViewState["SelectSqlStr"] = ViewState["SelectSqlStr"] + " and U.Gender=1";
                }
                else if (gender.Trim() == "女")
                {
                    ViewState["SelectSqlStr"] = ViewState["SelectSqlStr"] + " and U.Gender=0";
                }
            }

            if (select_school != "高校选择")
            {
                // The school filter takes slot 2, like the subject and area filters.
                ViewState["SelectSqlStr"] = ViewState["SelectSqlStr"] + " and U.School like ?";
                values[2] = '%' + select_school.Trim() + '%';
            }
            else
            {
                ViewState["SelectSqlStr"] = ViewState["SelectSqlStr"] + " and U.School != ?";
                values[2] = "'%%''";
            }

            // Three more placeholders, bound to empty strings in slots 3 to 5, leave out teachers
            // whose RealName, Profession or Standing equals the empty string.
            ViewState["SelectSqlStr"] = ViewState["SelectSqlStr"] + " and U.RealName !=? and U.Profession !=? and U.Standing !=?";
            values[3] = "";
            values[4] = "";
            values[5] = "";

            // The standing text comes last because it is the only optional placeholder. Resizing
            // values to 7 puts it in slot 6, after the six fixed slots, matching the order of ? in
            // the clause.
            if (standingValue != null)
            {
                ViewState["SelectSqlStr"] = ViewState["SelectSqlStr"] + " and U.Standing=?";
                Array.Resize(ref values, 7);
                values[6] = standingValue;
            }

            if (select_sort != "排序")
            {
                // Both sort choices keep LastModified newest first and change only the ID
                // tiebreak; any other text falls back to ID descending.
                if (select_sort.Trim() == "升序")
                {
                    ViewState["SelectOrderby"] = ViewState["SelectOrderby"] + " Order by U.LastModified desc, U.ID Asc ";
                }
                else if (select_sort.Trim() == "降序")
                {
                    ViewState["SelectOrderby"] = ViewState["SelectOrderby"] + " Order by U.LastModified desc,U.ID Desc ";
                }
                else
                {
                    ViewState["SelectOrderby"] = ViewState["SelectOrderby"] + " Order by U.LastModified desc,U.ID Desc ";
                }
            }

        }

        /// <summary>
        /// 造型条件 才艺专栏
        /// </summary>
        /// <returns></returns>
        private string GetCaiYiZhuanLanSeachString()
        {
            // Cached under a fixed key for one day, so the group's subject IDs are looked up once
            // and reused by every request until the entry expires.
            string cacheKey = "TeacherList#GetCaiYiZhuanLanSeachString";

            if (DataCache.Instance().Get(cacheKey) == null)
            {
                IList list = CanTeachScienceService.Instance().GetCanTeachSecienceByType(12);
                // A null list returns an empty condition without caching anything, so the next
                // call tries the lookup again.
                if (list == null)
                {
                    return string.Empty;
                }
                string ids = string.Empty;


                // IDs are joined with commas, the trailing comma is trimmed and the string is
                // split again, which gives the IDs as separate strings.
                foreach (CanTeachScience model in list)
                {
                    ids = ids + model.ID.ToString() + ",";
                }
                ids = ids.TrimEnd(',');
                string[] idsArray = ids.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

                string caiyiConditon = string.Empty;

                // Builds OR-joined LIKE tests. IDs 5 and 9 give " and ( U.CanTeachScience like
                // '%5%'  or U.CanTeachScience like '%9%' ) ".
                for (int i = 0; i < idsArray.Length; i++)
                {
                    if (i > 0)
                    {
                        caiyiConditon = caiyiConditon + " or";
                    }

                    caiyiConditon = caiyiConditon + " U.CanTeachScience like '%" + idsArray[i] + "%' ";

                }

                caiyiConditon = " and (" + caiyiConditon + ") ";

                DataCache.Instance().Set(cacheKey, caiyiConditon, DateTime.Now.AddDays(1));
            }

            // Reads the value back from the cache, so the freshly built path and the cached path
            // both return the stored text.
            return DataCache.Instance().Get(cacheKey).ToString();
        }

        /// <summary>
        /// 数据绑定
        /// </summary>
        /// <param name="currentPage"></param>
        private void DataFill(int currentPage)
        {
            // GetRequest must run first because it resets the where clause and values; the cookie
            // filters below are appended to its result.
            GetRequest();
            // The order-by text always comes from DropDownList1 and replaces whatever GetRequest
            // stored.
            ViewState["SelectOrderby"] = DropDownList1.SelectedValue;
            MIROVIA.Services.TeacherService teacherService = TeacherService.Instance();
            // Page sizes under 20 are raised to 20 before querying, matching SetThisPageSize.
            if (PageSize < 20)
            {
                PageSize = 20;
            }

            int totalRecord = 0;
            string strSelect = ViewState["SelectSqlStr"].ToString();
            Cookie cookie = new Cookie();


            // The province filter applies only when the cookie parses as a number greater than 1;
            // a missing or non-numeric cookie adds nothing.
            string provinceID = cookie.getCookie("ProvinceID");
            int i_Province = 0;
            if (int.TryParse(provinceID, out i_Province))
            {
                if (i_Province > 1) { strSelect = strSelect + " and U.ProvinceID=" + i_Province; }
            }

            string cityID = cookie.getCookie("CityID");
            int i_City = 0;
            if (int.TryParse(cityID, out i_City))
            {
                // The city filter applies for any parsed ID above 0.
                if (i_City > 0) { strSelect = strSelect + " and U.CityID=" + i_City; }
            }
            cookie = null;

            // totalRecord is filled by reference with the count of all matching teachers, and
            // values supplies the bound parameters in placeholder order.
            IList list = teacherService.Find(currentPage, PageSize, ref totalRecord, strSelect, ViewState["SelectOrderby"].ToString(), values);
            BindLists(list);
            lblTotalRecord.Text = totalRecord.ToString();
            // The page count rounds up: 45 teachers at 20 per page gives Ceiling(2.25) = 3. The
            // labels ending in 1 mirror the first pager for the second one.
            lblPageInfo.Text = ((int)Math.Ceiling((double)totalRecord / (double)PageSize)).ToString();
            lblPageInfo1.Text = lblPageInfo.Text;
            lblCurrentPage.Text = currentPage.ToString();
            lblCurrentPage1.Text = currentPage.ToString();
            // The jump box is reset to the current page. The mode and sort handlers rely on this
            // when they rebind through btnGo_Click.
            txtJumpTo.Text = lblCurrentPage.Text;
            // All paging buttons, including the image ones, are disabled only when there is
            // exactly one page.
            if (lblPageInfo.Text == "1")
            {
                lnkbtnFirstPage.Enabled = false;
                lnkbtnUpPage.Enabled = false;
                FontPage.Enabled = false;
                NextPage.Enabled = false;
                lnkbtnNextPage.Enabled = false;
                lnkbtnLastPage.Enabled = false;
            }
            else
            {
                lnkbtnFirstPage.Enabled = true;
                lnkbtnUpPage.Enabled = true;
                FontPage.Enabled = true;
                NextPage.Enabled = true;
                lnkbtnNextPage.Enabled = true;
                lnkbtnLastPage.Enabled = true;
            }
        }

        /// <summary>
        /// 首页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lnkbtnFirstPage_Click(object sender, EventArgs e)
        {
            DataFill(1);
        }

        /// <summary>
        /// 上一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lnkbtnUpPage_Click(object sender, EventArgs e)
        {
            // The current page is read back from the label DataFill wrote; on page 1 the same page
            // is bound again.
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

        /// <summary>
        /// 下一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lnkbtnNextPage_Click(object sender, EventArgs e)
        {
            int currentPage = System.Convert.ToInt32(lblCurrentPage.Text);
            // On the last page the same page is rebound instead of stepping past the page count.
            if (currentPage == System.Convert.ToInt32(lblPageInfo.Text))
            {
                DataFill(currentPage);
            }
            else
            {
                DataFill(currentPage + 1);
            }
        }

        /// <summary>
        /// 末页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lnkbtnLastPage_Click(object sender, EventArgs e)
        {
            // The last page number is the page count held in lblPageInfo.
            DataFill(System.Convert.ToInt32(this.lblPageInfo.Text));
        }

        /// <summary>
        /// 转到 跳转事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnGo_Click(object sender, EventArgs e)
        {
            // A number within 1..page count is bound. An out-of-range number only restores the box
            // to the current page without rebinding, and non-numeric text rebinds page 1.
            if (Utility.Utility.IsNum(txtJumpTo.Text.Trim()))
            {
                int pageNum = System.Convert.ToInt32(txtJumpTo.Text.Trim());
                if (pageNum > System.Convert.ToInt32(lblPageInfo.Text.Trim()) || (pageNum <= 0))
                {
                    txtJumpTo.Text = lblCurrentPage.Text;
                    return;
                }
                DataFill(pageNum);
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

        private void BindLists(IList lists)
        {
            TeacherService service = TeacherService.Instance();
            StringBuilder html = new StringBuilder();
            // Called first so that ViewState["WordOrImg"] is never null when read below, and so
            // the mode buttons show the current mode.
            SetImgOrWordButtonImgUrl();
            // WordOrImgList[1] selects the text layout (GetShowWord, GetWordList) and
            // WordOrImgList[0] the photo layout (GetShowImg, GetImgList). Any other stored value
            // leaves both literals unchanged.
            if (ViewState["WordOrImg"].ToString() == WordOrImgList[1].ToString())
            {
                ltTeacherListTitle.Text = GetShowWord()[0].ToString();
                RepeaterTeacherList.Text = GetWordList(lists);



            }
            else if (ViewState["WordOrImg"].ToString() == WordOrImgList[0].ToString())
            {
                ltTeacherListTitle.Text = GetShowImg()[0].ToString();
                RepeaterTeacherList.Text = GetImgList(lists);
            }
        }

        /// <summary>
        /// A null or empty list yields the no-records message. Null entries are skipped, and the
        /// foreach casts each item to Teacher.
        /// </summary>
        protected string GetImgList(IList lists)
        {
            StringBuilder str = new StringBuilder();
            if (lists != null)
            {
                if (lists.Count > 0)
                {
                    foreach (Teacher model in lists)
                    {
                        if (model != null)
                        {
                            str.Append(GetImgList(model));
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

        protected string GetImgList(Teacher model)
        {
            if (model != null)
            {
                string tempStr = GetShowImg()[1].ToString();
                // Teachers without a photo get the default image; both images are sized 91 by 76
                // and call DrawImage2 on load.
                tempStr = tempStr.Replace("{教员图片}", string.IsNullOrEmpty(model.Photo) ? "<img src=\"images/photo1.gif\" width=\"91\" height=\"76\" border=\"0\" onload=\"javascript:DrawImage2(this,91,76);\" />" : "<img src=\"" + model.Photo.ToString() + "\" width=\"91\" height=\"76\" onload=\"javascript:DrawImage2(this,91,76);\" />");
                tempStr = tempStr.Replace("{TeacherSarialNumber}", model.SarialNumber);
                // Text fields are HTML-decoded and then encoded, so stored text that is already
                // encoded is not encoded twice: "&amp;" becomes "&" and then "&amp;" again.
                tempStr = tempStr.Replace("{UserName}", Server.HtmlEncode(Server.HtmlDecode(model.UserName)));
                tempStr = tempStr.Replace("{UserRealName}", TeacherService.Instance().GetRealName(model));
                tempStr = tempStr.Replace("{认证}", model.AttestationState == AttestationState.Checked ? "<img src=\"images/shenfenzheng.png\" />" : "");
                tempStr = tempStr.Replace("{目前身份}", Server.HtmlEncode(Server.HtmlDecode(model.Standing)));
                tempStr = tempStr.Replace("{目前学历}", Server.HtmlEncode(Server.HtmlDecode(model.EducationDegree)));
                tempStr = tempStr.Replace("{毕业就读学校}", Server.HtmlEncode(Server.HtmlDecode(model.School)));
                tempStr = tempStr.Replace("{专业}", Server.HtmlEncode(Server.HtmlDecode(model.Profession)));
                // Subject IDs are turned into subject names by CanTeachScienceService.
                tempStr = tempStr.Replace("{可教授科目}", CanTeachScienceService.Instance().GetGetCanTeachScienceAllName(Server.HtmlDecode(model.CanTeachScience)));
                tempStr = tempStr.Replace("{自我描述特长}", Utility.Utility.SqlEncode(Utility.Utility.SqlDecode(Server.HtmlDecode(model.OnselfDescription))));
                // The last-modified placeholder token is replaced with LastModified in the current
                // culture's default date format.
                tempStr = tempStr.Replace("{2009-11-23 14:11:44}", model.LastModified.ToString());
                tempStr = tempStr.Replace("{TeacherDetailUrlID}", model.ID.ToString());
                tempStr = tempStr.Replace("{TeacherNo}", model.SarialNumber);
                tempStr = tempStr.Replace("{NewMessage}", MessageService.Instance().GetNewMessageUrl(model.UserName));
                tempStr = tempStr.Replace("{Collection}", CollectionService.Instance().GetCollectionUrl(model.UserName));
                // Member type S and every type other than T get the appointment link; type T gets
                // an empty cell.
                if (memberType == MemberType.S)
                {
                    tempStr = tempStr.Replace("{OnlineApplicationTeacher}", "<a href=\"" + MessageService.Instance().GetApplicationTeacherUrl(model.ID.ToString()) + "\" target=\"_blank\" title=\"使用站内信在线预约该教员\"><img src=\"images/lijsq.png\" width=\"72\" height=\"21\" border=\"0\" /></a>");
                }
                else if (memberType == MemberType.T)
                {
                    tempStr = tempStr.Replace("{OnlineApplicationTeacher}", "");
                }
                else
                {
                    tempStr = tempStr.Replace("{OnlineApplicationTeacher}", "<a href=\"" + MessageService.Instance().GetApplicationTeacherUrl(model.ID.ToString()) + "\" target=\"_blank\" title=\"使用站内信在线预约该教员\"><img src=\"images/lijsq.png\" width=\"72\" height=\"21\" border=\"0\" /></a>");
                }

                return tempStr;
            }
            return string.Empty;
        }

        /// <summary>
        /// Uses the same null, empty and null-entry handling as GetImgList(IList), but with the
        /// text-layout rows.
        /// </summary>
        protected string GetWordList(IList lists)
        {
            StringBuilder str = new StringBuilder();
            if (lists != null)
            {
                if (lists.Count > 0)
                {
                    foreach (Teacher model in lists)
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

        /// <summary>
        /// 获取 没有记录时显示的文本
        /// </summary>
        /// <returns></returns>
        private string GetNoRecords()
        {
            return "<div style=\"text-align:center; font-size:16px; font-weight:bold;color:red;\">暂不存在数据</div>";
        }

        /// <summary>
        /// Fills the text-layout template with the same tokens as GetImgList(Teacher), except the
        /// photo; here the user name is only HTML-encoded, not decoded first.
        /// </summary>
        protected string GetWordList(Teacher model)
        {
            if (model != null)
            {
                string tempStr = GetShowWord()[1].ToString();
                tempStr = tempStr.Replace("{TeacherSarialNumber}", model.SarialNumber);
                tempStr = tempStr.Replace("{UserName}", Server.HtmlEncode(model.UserName));
                tempStr = tempStr.Replace("{UserRealName}", TeacherService.Instance().GetRealName(model));
                tempStr = tempStr.Replace("{认证}", model.AttestationState == AttestationState.Checked ? "<img src=\"images/shenfenzheng.png\" />" : "");
                tempStr = tempStr.Replace("{目前身份}", Server.HtmlEncode(Server.HtmlDecode(model.Standing)));
                tempStr = tempStr.Replace("{目前学历}", Server.HtmlEncode(Server.HtmlDecode(model.EducationDegree)));
                tempStr = tempStr.Replace("{毕业就读学校}", Server.HtmlEncode(Server.HtmlDecode(model.School)));
                tempStr = tempStr.Replace("{专业}", Server.HtmlEncode(Server.HtmlDecode(model.Profession)));
                tempStr = tempStr.Replace("{可教授科目}", CanTeachScienceService.Instance().GetGetCanTeachScienceAllName(Server.HtmlDecode(model.CanTeachScience)));
                tempStr = tempStr.Replace("{自我描述特长}", Utility.Utility.SqlEncode(Utility.Utility.SqlDecode(Server.HtmlDecode(model.OnselfDescription))));
                tempStr = tempStr.Replace("{2009-11-23 14:11:44}", model.LastModified.ToString());
                tempStr = tempStr.Replace("{TeacherDetailUrlID}", model.ID.ToString());
                tempStr = tempStr.Replace("{TeacherNo}", model.SarialNumber);
                tempStr = tempStr.Replace("{NewMessage}", MessageService.Instance().GetNewMessageUrl(model.UserName));
                tempStr = tempStr.Replace("{Collection}", CollectionService.Instance().GetCollectionUrl(model.UserName));

                if (memberType == MemberType.S)
                {
                    tempStr = tempStr.Replace("{OnlineApplicationTeacher}", "<a href=\"" + MessageService.Instance().GetApplicationTeacherUrl(model.ID.ToString()) + "\" target=\"_blank\"><img src=\"images/lijsq.png\" width=\"72\" height=\"21\" border=\"0\" /></a>");
                }
                else if (memberType == MemberType.T)
                {
                    tempStr = tempStr.Replace("{OnlineApplicationTeacher}", "");
                }
                else
                {
                    tempStr = tempStr.Replace("{OnlineApplicationTeacher}", "<a href=\"" + MessageService.Instance().GetApplicationTeacherUrl(model.ID.ToString()) + "\" target=\"_blank\"><img src=\"images/lijsq.png\" width=\"72\" height=\"21\" border=\"0\" /></a>");
                }

                return tempStr;
            }
            return string.Empty;
        }


        /// <summary>
        /// Returns true for even m (0, 2, 4, …) and false for odd m.
        /// </summary>
        public bool RowC(int m)
        {
            return m % 2 == 0;
        }

        /// <summary>
        /// Only "true" in any case, after trimming, gives the male label; every other value gives
        /// the female label, and a null argument throws on ToLower.
        /// </summary>
        public string GetGenderName(string boolstr)
        {
            if (boolstr.ToLower().Trim() == "true")
            {
                return "男";
            }
            return "女";
        }

        /// <summary>
        /// Stores mode WordOrImgList[0], updates the button images and rebinds through btnGo_Click.
        /// That call binds the page shown in txtJumpTo, so the view keeps its current page.
        /// </summary>
        protected void ImgButtonWord_Click(object sender, ImageClickEventArgs e)
        {
            ViewState["WordOrImg"] = WordOrImgList[0].ToString();
            SetImgOrWordButtonImgUrl();
            btnGo_Click(sender, e);
        }

        protected void ImageButtonImg_Click(object sender, ImageClickEventArgs e)
        {
            ViewState["WordOrImg"] = WordOrImgList[1].ToString();
            SetImgOrWordButtonImgUrl();
            btnGo_Click(sender, e);
        }
        /// <summary>
        /// 选择显示模式
        /// </summary>
        protected void SetImgOrWordButtonImgUrl()
        {
            // A missing or empty mode falls back to WordOrImgList[0], so later reads never see
            // null.
            if (ViewState["WordOrImg"] == null)
            {
                ViewState["WordOrImg"] = WordOrImgList[0].ToString();
            }
            else if (string.IsNullOrEmpty(ViewState["WordOrImg"].ToString()))
            {
                ViewState["WordOrImg"] = WordOrImgList[0].ToString();
            }

            // The active mode's button gets its highlighted image and the other button gets its
            // normal one.
            if (ViewState["WordOrImg"].ToString() == WordOrImgList[0].ToString())
            {
                ImgButtonWord.ImageUrl = WrodButtonUrl[1].ToString();
                ImageButtonImg.ImageUrl = ImgButtonUrl[0].ToString();
            }
            else if (ViewState["WordOrImg"].ToString() == WordOrImgList[1].ToString())
            {
                ImgButtonWord.ImageUrl = WrodButtonUrl[0].ToString();
                ImageButtonImg.ImageUrl = ImgButtonUrl[1].ToString();
            }
        }

        /// <summary>
        /// Changing the page size restarts at page 1 because the old page number may exceed the new
        /// page count; SetThisPageSize runs first to highlight the chosen button.
        /// </summary>
        protected void ImageButton_20_Click(object sender, ImageClickEventArgs e)
        {
            PageSize = 20;
            SetThisPageSize();
            DataFill(1);
        }

        protected void ImageButton_40_Click(object sender, ImageClickEventArgs e)
        {
            PageSize = 40;
            SetThisPageSize();
            DataFill(1);
        }

        protected void ImageButton_80_Click(object sender, ImageClickEventArgs e)
        {
            PageSize = 80;
            SetThisPageSize();
            DataFill(1);
        }
        /// <summary>
        /// 设置当前分页数
        /// </summary>
        protected void SetThisPageSize()
        {
            if (PageSize < 20)
            {
                PageSize = 20;
            }
            switch (PageSize)
            {
                case 20:
                    ImageButton_20.ImageUrl = PageSizeArea[0, 1].ToString();
                    ImageButton_40.ImageUrl = PageSizeArea[1, 0].ToString();
                    ImageButton_80.ImageUrl = PageSizeArea[2, 0].ToString();
                    break;
                case 40:
                    ImageButton_20.ImageUrl = PageSizeArea[0, 0].ToString();
                    ImageButton_40.ImageUrl = PageSizeArea[1, 1].ToString();
                    ImageButton_80.ImageUrl = PageSizeArea[2, 0].ToString();
                    break;
                case 80:
                    ImageButton_20.ImageUrl = PageSizeArea[0, 0].ToString();
                    ImageButton_40.ImageUrl = PageSizeArea[1, 0].ToString();
                    ImageButton_80.ImageUrl = PageSizeArea[2, 1].ToString();
                    break;
                // A size other than 20, 40 or 80 highlights the 20 button while PageSize keeps its
                // own value.
                default:
                    ImageButton_20.ImageUrl = PageSizeArea[0, 1].ToString();
                    ImageButton_40.ImageUrl = PageSizeArea[1, 0].ToString();
                    ImageButton_80.ImageUrl = PageSizeArea[2, 0].ToString();
                    break;
            }
        }

        protected void SetPageSize()
        {

        }

        protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An empty selection is ignored.
            if (string.IsNullOrEmpty(DropDownList1.SelectedValue))
            {
                return;
            }

            ViewState["SelectOrderby"] = string.Empty;
            ViewState["SelectOrderby"] = DropDownList1.SelectedValue;

            // btnGo_Click rebinds the page in txtJumpTo, and DataFill reads the order from
            // DropDownList1 again, so the new sort applies to the current page.
            btnGo_Click(sender, e);

        }

        /// <summary>
        /// The image pager buttons reuse the link handlers, so both pagers behave the same.
        /// </summary>
        protected void FontPage_Click(object sender, ImageClickEventArgs e)
        {
            lnkbtnUpPage_Click(sender, e);
        }

        protected void NextPage_Click(object sender, ImageClickEventArgs e)
        {
            lnkbtnNextPage_Click(sender, e);
        }


        /// <summary>
        /// Standing tabs navigate by redirect with the URL-encoded standing name, which GetRequest
        /// URL-decodes from Select_TeacherStanding. The redirect is a fresh GET, so page size and
        /// display mode return to their defaults and the other query filters are dropped.
        /// </summary>
        protected void lbnUserStanding_1_Click(object sender, EventArgs e)
        {
            Response.Redirect("/TeacherList.aspx?Select_TeacherStanding=" + Server.UrlEncode("专业教师"));
        }
        protected void lbnUserStanding_2_Click(object sender, EventArgs e)
        {
            Response.Redirect("/TeacherList.aspx?Select_TeacherStanding=" + Server.UrlEncode("名校大学生"));
        }
        protected void lbnUserStanding_3_Click(object sender, EventArgs e)
        {
            Response.Redirect("/TeacherList.aspx?Select_TeacherStanding=" + Server.UrlEncode("海归外籍人士"));
        }
        protected void lbnUserStanding_0_Click(object sender, EventArgs e)
        {
            // The first tab clears every query-string filter.
            Response.Redirect("/TeacherList.aspx");
        }
        protected void lbnUserStanding_4_Click(object sender, EventArgs e)
        {
            Response.Redirect("/TeacherList.aspx?Select_TeacherStanding=" + Server.UrlEncode("才艺专栏"));
        }
    }
}
