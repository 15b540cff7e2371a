/*
 * Builds the home-page lists as raw HTML strings and puts them into Literal controls. News and
 * notices come ready-made from NewsService. The teacher lists, the student-order list and the
 * CanTeachScience-filtered teacher list are fetched from the services and formatted row by row
 * with StringBuilder.AppendFormat. Page_Load runs every Bind method only on the first request; on
 * postback the Literals keep their text through view state. The methods share no state besides
 * their own Literals, so their call order has no effect on the result.
 */
namespace Web.Controls
{
    using DomainModel.Entities;
    using MIROVIA.Services;
    using System;
    using System.Collections;
    using System.Text;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using Utility;

    public class Main : UserControl
    {
        protected Literal ltNews;
        protected Literal ltNewsZhuYi;
        protected Literal ltStarTeacherList;
        protected Literal ltTeacherCount;
        protected Literal ltTeacherCount2;
        protected Literal ltTeacherCount3;
        protected Literal ltTeacherMusic;
        protected Literal ltTeachList;
        protected Literal ltTeachList2;
        protected Literal ltTeachList3;

        protected void BindRight_2_ltNews()
        {
            this.ltNews.Text = NewsService.Instance().GetDefaultPageNews();
        }

        protected void BindRightNewsNotice()
        {
            this.ltNewsZhuYi.Text = NewsService.Instance().GetWenTi();
        }

        /// <summary>
        /// Passes 6 as the second argument of GetTeacherList; the ref count it fills is not shown
        /// here. Each row links to GetTeacherDetailUrl and shows the encoded real name, the school
        /// passed through Utility.LeftStr with 6 and the subject names with 6. The title attribute
        /// always gets an empty string. A null list leaves ltStarTeacherList with its markup text.
        /// </summary>
        private void BindStarTeacherList()
        {
            int count = 0;
            IList list = TeacherService.Instance().GetTeacherList(ref count, 6);
            if (list != null)
            {
                StringBuilder builder = new StringBuilder();
                foreach (Teacher teacher in list)
                {
                    builder.AppendFormat("<li><a href=\"{0}\" title=\"{4}\">{1}&nbsp;&nbsp;{2}&nbsp;&nbsp;{3}</a></li>", new object[] { TeacherService.Instance().GetTeacherDetailUrl(teacher.ID.ToString()), HttpUtility.HtmlEncode(TeacherService.Instance().GetRealName(teacher)), HttpUtility.HtmlEncode(Utility.LeftStr(teacher.School, 6)), Utility.LeftStr(CanTeachScienceService.Instance().GetGetCanTeachScienceAllName(teacher.CanTeachScience.ToString()), 6), string.Empty });
                }
                this.ltStarTeacherList.Text = builder.ToString();
            }
        }

        /// <summary>
        /// Lists student orders, each linking to StudentOrderDetail.aspx with the URL-encoded
        /// OrderID, and writes the ref count into ltTeacherCount2. Null entries are skipped. A null
        /// or empty list leaves both ltTeachList2 and the count label untouched.
        /// </summary>
        private void BindStudentOrderList()
        {
            StringBuilder builder = new StringBuilder();
            int count = 0;
            IList list = StudentService.Instance().GetStudentList(ref count);
            if ((list != null) && (list.Count > 0))
            {
                foreach (StudentOrder order in list)
                {
                    if (order != null)
                    {
                        // Price text: below 1 gives 面议, above 100 a flat 元 amount, otherwise a 元/时
                        // amount, all formatted with F0. For example 80 becomes 80元/时, 150 becomes
                        // 150元 and 0.5 becomes 面议. Exactly 100 is not above 100, so it still shows
                        // per hour.
                        builder.AppendFormat("<li><a href=\"/StudentOrderDetail.aspx?OrderID={5}\" target=\"_blank\" style=\"cursor:pointer;\" title=\"{6}\"><dl><dt>{0}</dt><dd class=\"kuan1\">{1}</dd><dd class=\"kuan2\">{2}</dd><dd class=\"kuan3\">{3}</dd><dd class=\"kuan5\">{4}</dd><dd class=\"kuan4\"><span class=\"orange\">详细</span></dd></dl></a></li>", new object[] { HttpUtility.HtmlEncode(Utility.LeftStr(order.UserName, 4)), HttpUtility.HtmlEncode(Utility.LeftStr(order.Grade.ToString(), 6)), HttpUtility.HtmlEncode(Utility.LeftStr(order.Science.ToString(), 6)), (order.Price < 1M) ? "面议" : ((order.Price > 100M) ? (order.Price.ToString("F0") + "元") : (order.Price.ToString("F0") + "元/时")), order.CreateDate.ToString("MM-dd"), HttpUtility.UrlEncode(order.OrderID.ToString()), string.Empty });
                    }
                }
                this.ltTeachList2.Text = string.Empty;
                this.ltTeachList2.Text = builder.ToString();
                this.ltTeacherCount2.Text = count.ToString();
            }
        }

        /// <summary>
        /// Formats the general GetTeacherList result into ltTeachList3 and ltTeacherCount3. Links
        /// use the Teacher_&lt;id&gt;.htm form that UrlRewriter maps to TeacherDetail.aspx.
        /// </summary>
        private void BindTeacherList1()
        {
            TeacherService service = TeacherService.Instance();
            StringBuilder builder = new StringBuilder();
            int count = 0;
            IList list = TeacherService.Instance().GetTeacherList(ref count);
            if ((list != null) && (list.Count > 0))
            {
                foreach (Teacher teacher in list)
                {
                    if (teacher != null)
                    {
                        // Profession is HTML-decoded before LeftStr and encoded again afterwards,
                        // so a stored entity counts as one character and is not escaped twice.
                        // RegisterDate must have a value here, since .Value is read without a
                        // check.
                        builder.AppendFormat("<li><a href=\"Teacher_{5}.htm\" target=\"_blank\" style=\"cursor:pointer;\" title=\"{6}\"><dl><dt>{0}</dt><dd class=\"kuan1\">{1}</dd><dd class=\"kuan2\">{2}</dd><dd class=\"kuan3\">{3}级</dd><dd class=\"kuan5\">{4}</dd><dd class=\"kuan4\"><span class=\"orange\">详细</span></dd></dl></a></li>", new object[] { HttpUtility.HtmlEncode(Utility.LeftStr(service.GetRealName(teacher), 3)), HttpUtility.HtmlEncode(Utility.LeftStr(HttpUtility.HtmlDecode(teacher.Profession.ToString()), 4)), HttpUtility.HtmlEncode(Utility.LeftStr(teacher.Standing.ToString(), 4)), HttpUtility.HtmlEncode(Utility.LeftStr(teacher.ProfessionalTitle.ToString(), 2)), teacher.RegisterDate.Value.ToString("MM-dd"), teacher.ID.ToString(), string.Empty });
                    }
                }
                this.ltTeachList3.Text = string.Empty;
                this.ltTeachList3.Text = builder.ToString();
                this.ltTeacherCount3.Text = count.ToString();
            }
        }

        /// <summary>
        /// Uses the same row layout as BindTeacherList1, but takes its data from GetHomeTeacherList
        /// and writes to ltTeachList and ltTeacherCount. Column 3 shows the subject names with
        /// LeftStr 4 instead of the professional title with the 级 suffix.
        /// </summary>
        private void BindTeacherList2()
        {
            TeacherService service = TeacherService.Instance();
            StringBuilder builder = new StringBuilder();
            int count = 0;
            IList list = TeacherService.Instance().GetHomeTeacherList(ref count);
            if ((list != null) && (list.Count > 0))
            {
                foreach (Teacher teacher in list)
                {
                    if (teacher != null)
                    {
                        builder.AppendFormat("<li><a href=\"Teacher_{5}.htm\" target=\"_blank\" style=\"cursor:pointer;\" title=\"{6}\"><dl><dt>{0}</dt><dd class=\"kuan1\">{1}</dd><dd class=\"kuan2\">{2}</dd><dd class=\"kuan3\">{3}</dd><dd class=\"kuan5\">{4}</dd><dd class=\"kuan4\"><span class=\"orange\">详细</span></dd></dl></a></li>", new object[] { HttpUtility.HtmlEncode(Utility.LeftStr(service.GetRealName(teacher), 3)), HttpUtility.HtmlEncode(Utility.LeftStr(HttpUtility.HtmlDecode(teacher.Profession.ToString()), 4)), HttpUtility.HtmlEncode(Utility.LeftStr(teacher.Standing.ToString(), 6)), Utility.LeftStr(CanTeachScienceService.Instance().GetGetCanTeachScienceAllName(teacher.CanTeachScience), 4), teacher.RegisterDate.Value.ToString("MM-dd"), teacher.ID.ToString(), string.Empty });
                    }
                }
                this.ltTeachList.Text = string.Empty;
                this.ltTeachList.Text = builder.ToString();
                this.ltTeacherCount.Text = count.ToString();
            }
        }

        /// <summary>
        /// Collects the IDs of the CanTeachScience entries returned for type 12 into a comma list.
        /// It then passes 10 and that list to GetTeacherMusicList and renders the result in the
        /// same row format as BindStarTeacherList.
        /// </summary>
        private void BindTeacherMusic()
        {
            IList musicSciences = CanTeachScienceService.Instance().GetCanTeachSecienceByType(12);
            if (musicSciences != null)
            {
                string musicScienceIDs = string.Empty;
                foreach (CanTeachScience science in musicSciences)
                {
                    // IDs 3 and 7 give "3,7," and TrimEnd leaves "3,7". An empty science list
                    // yields an empty string, which is still passed on.
                    musicScienceIDs = musicScienceIDs + science.ID.ToString() + ",";
                }
                musicScienceIDs = musicScienceIDs.TrimEnd(new char[] { ',' });
                IList teacherMusicList = TeacherService.Instance().GetTeacherMusicList(10, musicScienceIDs);
                if (teacherMusicList != null)
                {
                    StringBuilder builder = new StringBuilder();
                    foreach (Teacher teacher in teacherMusicList)
                    {
                        builder.AppendFormat("<li><a href=\"{0}\" title=\"{4}\">{1}&nbsp;&nbsp;{2}&nbsp;&nbsp;{3}</a></li>", new object[] { TeacherService.Instance().GetTeacherDetailUrl(teacher.ID.ToString()), HttpUtility.HtmlEncode(TeacherService.Instance().GetRealName(teacher)), HttpUtility.HtmlEncode(Utility.LeftStr(teacher.School, 6)), Utility.LeftStr(CanTeachScienceService.Instance().GetGetCanTeachScienceAllName(teacher.CanTeachScience.ToString()), 6), string.Empty });
                    }
                    this.ltTeacherMusic.Text = builder.ToString();
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                this.BindRightNewsNotice();
                this.BindRight_2_ltNews();
                this.BindTeacherList1();
                this.BindTeacherList2();
                this.BindStudentOrderList();
                this.BindTeacherMusic();
                this.BindStarTeacherList();
            }
        }
    }
}
