/*
 * Builds the site header. On the first load it fills the area label, restores the teacher and
 * student search fields from the query string, and renders a ticker of the newest teachers and
 * student orders. The search fields are shared state: SetFromRequest fills them from the URL, and
 * each click handler refills them from posted form values with GetRequest before turning them into
 * a query string for the teacher or student list page. A field that is absent or empty always
 * falls back to its default prompt text, so in that case the prompt text itself is carried in the
 * redirect URL.
 */
using System;
using System.Text;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DomainModel.Entities;
using Utility;
using MIROVIA.Services;
using MIROVIA.Enums;

namespace Web.Controls
{
    public partial class Head : System.Web.UI.UserControl
    {
        /// <summary>
        /// These are the teacher search values. Each starts as its default prompt text and is
        /// replaced only when SetFromRequest or GetRequest finds a non-empty value.
        /// </summary>
        public string the_TeacherSarialNumber = "请输入教师编号";
        public string the_CanTeachScience = "科目选择";
        public string the_select_Area = "区域选择";
        public string the_Select_UserStanding = "教师身份选择";
        public string the_Select_Gender = "性别";
        public string the_Select_Sort = "排序";
        public string the_Select_School = "高校选择";

        /// <summary>
        /// These are the student order search values. They are handled the same way as the teacher
        /// fields, but in this class only the student search redirect reads them.
        /// </summary>
        protected string the_StudenOrderSarialNumber = "请输入学员订单编号";
        protected string the_StudenName = "请输入学员用户名";
        protected string the_StudentOrderGrade = "求教年级";
        protected string the_StudentOrderScience = "请输入学员订单求教科目";
        /// <summary>
        /// All header work runs on the first request only. Postbacks skip it, so only the click
        /// handlers act on them.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                // The path is lower-cased and every slash is removed, so "/NewsList.aspx" becomes
                // "newslist.aspx". A page in a subfolder such as "/Member/x.aspx" becomes
                // "memberx.aspx" and falls to the default case.
                string s_path = Request.Url.AbsolutePath.ToLower();
                s_path = s_path.Replace("/", string.Empty).ToLower();
                switch (s_path)
                {
                    case "sitemap.aspx":
                    case "newslist.aspx":
                    case "newsdetail.aspx":
                        // The site map and news pages always show this fixed label and skip both
                        // the cookie check and the area binding.
                        ltArea.Text = "全国";
                        break;
                    default:
                        CheckCookieService.Instance().Check();
                        AreaService.Instance().bindArea(ltArea);
                        break;
                }
                // The search fields are restored before the ticker is built. The two steps share
                // no state.
                SetFromRequest();
                BindScroll();
            }
        }
        /// <summary>
        /// Builds the ticker HTML as list items. It requests 18 teachers, grouped six to an
        /// &lt;li&gt;, then 15 student orders, grouped five to an &lt;li&gt;. Each group is led by
        /// a label link.
        /// </summary>
        protected void BindScroll()
        {
            StringBuilder s_Html = new StringBuilder();
            System.Collections.IList teacherList = TeacherService.Instance().GetScrollTeacherList(18);
            if (teacherList != null && teacherList.Count > 0)
            {
                for (int i = 0; i < teacherList.Count; i++)
                {
                    // An item opens at every index divisible by six and closes at every index with
                    // remainder five. With 18 teachers this gives three items, covering indexes
                    // 0–5, 6–11 and 12–17.
                    if ((i % 6) == 0)
                    {
                        s_Html.Append("<li><a class=\"hei_balck\">[最新教员]</a>");
                    }
                    Teacher t = (Teacher)teacherList[i];
                    // Each teacher links to a /Teacher_{ID}.htm path and shows the HTML-encoded
                    // name from GetRealName. The title attribute is always empty.
                    s_Html.AppendFormat("<a href=\"/Teacher_{0}.htm\" target=\"_blank\" class=\"laoshi\" title=\"{2}\">{1}</a>", t.ID.ToString(), Server.HtmlEncode(TeacherService.Instance().GetRealName(t)), string.Empty);
                    if ((i % 6) == 5)
                    {
                        s_Html.Append("</li>");
                    }
                }
            }
            System.Collections.IList studenOrderList = StudentService.Instance().GetScrollStudentList(15);
            if (studenOrderList != null && studenOrderList.Count > 0)
            {
                for (int i = 0; i < studenOrderList.Count; i++)
                {
                    // Orders use the same grouping with five per item. Fifteen orders give items
                    // for indexes 0–4, 5–9 and 10–14.
                    if ((i % 5) == 0)
                    {
                        s_Html.Append("<li><a class=\"hei_balck\">[最新订单]</a>");
                    }
                    StudentOrder s = (StudentOrder)studenOrderList[i];
                    // Each order links to the detail page by OrderID and shows the trimmed,
                    // HTML-encoded subject text.
                    s_Html.AppendFormat("<a href=\"/StudentOrderDetail.aspx?OrderID={0}\" target=\"_blank\" title=\"{2}\">{1}</a>", s.OrderID.ToString(), Server.HtmlEncode(s.Science.Trim()), string.Empty);
                    if ((i % 5) == 4)
                    {
                        s_Html.Append("</li>");
                    }
                }
            }
            // Both groups go into one literal, teachers first. If both lists are null or empty,
            // the literal is set to an empty string.
            ltScroll.Text = s_Html.ToString();
        }

        #region 搜索条件从URL获取
        /// <summary>
        /// Restores each search field from the query string, URL-decoding the value and passing it
        /// through Utility.Utility.SqlIn. A missing or empty parameter resets the field to its
        /// default prompt. Note that the parameter Select_TeacherStanding fills
        /// the_Select_UserStanding.
        /// </summary>
        private void SetFromRequest()
        {
            the_TeacherSarialNumber = Request.QueryString["TeacherSarialNumber"] == null ? "请输入教师编号" : string.IsNullOrEmpty(Request.QueryString["TeacherSarialNumber"].ToString()) ? "请输入教师编号" : Utility.Utility.SqlIn(Server.UrlDecode(Request.QueryString["TeacherSarialNumber"].ToString()));
            the_CanTeachScience = Request.QueryString["CanTeachScience"] == null ? "科目选择" : string.IsNullOrEmpty(Request.QueryString["CanTeachScience"].ToString()) ? "科目选择" : Utility.Utility.SqlIn(Server.UrlDecode(Request.QueryString["CanTeachScience"].ToString()));
            the_select_Area = Request.QueryString["select_Area"] == null ? "区域选择" : string.IsNullOrEmpty(Request.QueryString["select_Area"].ToString()) ? "区域选择" : Utility.Utility.SqlIn(Server.UrlDecode(Request.QueryString["select_Area"].ToString()));
            the_Select_UserStanding = Request.QueryString["Select_TeacherStanding"] == null ? "教师身份选择" : string.IsNullOrEmpty(Request.QueryString["Select_TeacherStanding"].ToString()) ? "教师身份选择" : Utility.Utility.SqlIn(Server.UrlDecode(Request.QueryString["Select_TeacherStanding"].ToString()));
            the_Select_Gender = Request.QueryString["Select_Gender"] == null ? "性别" : string.IsNullOrEmpty(Request.QueryString["Select_Gender"].ToString()) ? "性别" : Utility.Utility.SqlIn(Server.UrlDecode(Request.QueryString["Select_Gender"].ToString()));
            the_Select_Sort = Request.QueryString["Select_Sort"] == null ? "排序" : string.IsNullOrEmpty(Request.QueryString["Select_Sort"].ToString()) ? "排序" : Utility.Utility.SqlIn(Server.UrlDecode(Request.QueryString["Select_Sort"].ToString()));
            the_Select_School = Request.QueryString["Select_School"] == null ? "高校选择" : string.IsNullOrEmpty(Request.QueryString["Select_School"].ToString()) ? "高校选择" : Utility.Utility.SqlIn(Server.UrlDecode(Request.QueryString["Select_School"].ToString()));

            the_StudenOrderSarialNumber = Request.QueryString["StudentOrderSarialNumber"] == null ? "请输入学员订单编号" : string.IsNullOrEmpty(Request.QueryString["StudentOrderSarialNumber"].ToString()) ? "请输入学员订单编号" : Utility.Utility.SqlIn(Server.UrlDecode(Request.QueryString["StudentOrderSarialNumber"].ToString()));
            the_StudenName = Request.QueryString["StudentName"] == null ? "请输入学员用户名" : string.IsNullOrEmpty(Request.QueryString["StudentName"].ToString()) ? "请输入学员用户名" : Utility.Utility.SqlIn(Server.UrlDecode(Request.QueryString["StudentName"].ToString()));
            the_StudentOrderGrade = Request.QueryString["StudentOrderGrade"] == null ? "求教年级" : string.IsNullOrEmpty(Request.QueryString["StudentOrderGrade"].ToString()) ? "求教年级" : Utility.Utility.SqlIn(Server.UrlDecode(Request.QueryString["StudentOrderGrade"].ToString()));
            the_StudentOrderScience = Request.QueryString["StudentOrderScience"] == null ? "请输入学员订单求教科目" : string.IsNullOrEmpty(Request.QueryString["StudentOrderScience"].ToString()) ? "请输入学员订单求教科目" : Utility.Utility.SqlIn(Server.UrlDecode(Request.QueryString["StudentOrderScience"].ToString()));
        }
        #endregion
        /// <summary>
        /// Works like SetFromRequest but reads the same names from posted form values. The click
        /// handlers call it so the redirect carries what the user just submitted.
        /// </summary>
        private void GetRequest()
        {
            the_TeacherSarialNumber = Request.Form["TeacherSarialNumber"] == null ? "请输入教师编号" : string.IsNullOrEmpty(Request.Form["TeacherSarialNumber"].ToString()) ? "请输入教师编号" : Utility.Utility.SqlIn(Server.UrlDecode(Request.Form["TeacherSarialNumber"].ToString()));
            the_CanTeachScience = Request.Form["CanTeachScience"] == null ? "科目选择" : string.IsNullOrEmpty(Request.Form["CanTeachScience"].ToString()) ? "科目选择" : Utility.Utility.SqlIn(Server.UrlDecode(Request.Form["CanTeachScience"].ToString()));
            the_select_Area = Request.Form["select_Area"] == null ? "区域选择" : string.IsNullOrEmpty(Request.Form["select_Area"].ToString()) ? "区域选择" : Utility.Utility.SqlIn(Server.UrlDecode(Request.Form["select_Area"].ToString()));
            the_Select_UserStanding = Request.Form["Select_TeacherStanding"] == null ? "教师身份选择" : string.IsNullOrEmpty(Request.Form["Select_TeacherStanding"].ToString()) ? "教师身份选择" : Utility.Utility.SqlIn(Server.UrlDecode(Request.Form["Select_TeacherStanding"].ToString()));
            the_Select_Gender = Request.Form["Select_Gender"] == null ? "性别" : string.IsNullOrEmpty(Request.Form["Select_Gender"].ToString()) ? "性别" : Utility.Utility.SqlIn(Server.UrlDecode(Request.Form["Select_Gender"].ToString()));
            the_Select_Sort = Request.Form["Select_Sort"] == null ? "排序" : string.IsNullOrEmpty(Request.Form["Select_Sort"].ToString()) ? "排序" : Utility.Utility.SqlIn(Server.UrlDecode(Request.Form["Select_Sort"].ToString()));
            the_Select_School = Request.Form["Select_School"] == null ? "高校选择" : string.IsNullOrEmpty(Request.Form["Select_School"].ToString()) ? "高校选择" : Utility.Utility.SqlIn(Server.UrlDecode(Request.Form["Select_School"].ToString()));

            the_StudenOrderSarialNumber = Request.Form["StudentOrderSarialNumber"] == null ? "请输入学员订单编号" : string.IsNullOrEmpty(Request.Form["StudentOrderSarialNumber"].ToString()) ? "请输入学员订单编号" : Utility.Utility.SqlIn(Server.UrlDecode(Request.Form["StudentOrderSarialNumber"].ToString()));
            the_StudenName = Request.Form["StudentName"] == null ? "请输入学员用户名" : string.IsNullOrEmpty(Request.Form["StudentName"].ToString()) ? "请输入学员用户名" : Utility.Utility.SqlIn(Server.UrlDecode(Request.Form["StudentName"].ToString()));
            the_StudentOrderGrade = Request.Form["StudentOrderGrade"] == null ? "求教年级" : string.IsNullOrEmpty(Request.Form["StudentOrderGrade"].ToString()) ? "求教年级" : Utility.Utility.SqlIn(Server.UrlDecode(Request.Form["StudentOrderGrade"].ToString()));
            the_StudentOrderScience = Request.Form["StudentOrderScience"] == null ? "请输入学员订单求教科目" : string.IsNullOrEmpty(Request.Form["StudentOrderScience"].ToString()) ? "请输入学员订单求教科目" : Utility.Utility.SqlIn(Server.UrlDecode(Request.Form["StudentOrderScience"].ToString()));
        }

        /// <summary>
        /// Runs the student search: it reads the four student fields from the form and redirects to
        /// the student list. The fields are sent as URL-encoded query parameters under the same
        /// names that SetFromRequest reads.
        /// </summary>
        protected void Image2_ServerClick(object sender, ImageClickEventArgs e)
        {
            GetRequest();
            // For example, an empty grade field sends the grade's default prompt, URL-encoded, as
            // StudentOrderGrade.
            string url = "/StudentList.aspx?";
            url += "StudentOrderSarialNumber=" + Server.UrlEncode(the_StudenOrderSarialNumber);
            url += "&StudentName=" + Server.UrlEncode(the_StudenName);
            url += "&StudentOrderGrade=" + Server.UrlEncode(the_StudentOrderGrade);
            url += "&StudentOrderScience=" + Server.UrlEncode(the_StudentOrderScience);
            // Response.Redirect without a second argument ends the request here.
            Response.Redirect(url);
        }

        /// <summary>
        /// The image-button click for the teacher search forwards to the same handler as the input
        /// button.
        /// </summary>
        protected void Image1_Click(object sender, ImageClickEventArgs e)
        {
            imageField1_ServerClick(sender, e);
        }
        /// <summary>
        /// Runs the teacher search: it rebuilds the seven teacher fields from the form and
        /// redirects to the teacher list. The user-standing value travels as
        /// Select_TeacherStanding, which matches the name SetFromRequest reads.
        /// </summary>
        protected void imageField1_ServerClick(object sender, EventArgs e)
        {
            GetRequest();
            string url = "/TeacherList.aspx?";
            url += "TeacherSarialNumber=" + Server.UrlEncode(the_TeacherSarialNumber);
            url += "&CanTeachScience=" + Server.UrlEncode(the_CanTeachScience);
            url += "&select_Area=" + Server.UrlEncode(the_select_Area);
            url += "&Select_TeacherStanding=" + Server.UrlEncode(the_Select_UserStanding);
            url += "&Select_Gender=" + Server.UrlEncode(the_Select_Gender);
            url += "&Select_Sort=" + Server.UrlEncode(the_Select_Sort);
            url += "&Select_School=" + Server.UrlEncode(the_Select_School);
            Response.Redirect(url);
        }
    }
}
