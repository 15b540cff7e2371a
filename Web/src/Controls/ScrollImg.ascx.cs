/*
 * Builds the teacher photo strip on the first page load. It asks TeacherService for the scroll
 * list and expands one HTML template per teacher into ltScrollImgList. Each block links both the
 * photo and the real name to the teacher's detail URL. Two static helpers build labelled text
 * lines for a teacher, and their wording depends on whether TeacherStanding is 专业教师.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DomainModel.Entities;
using MIROVIA.Services;
using MIROVIA.AF.Persistence;
using MIROVIA.Enums;

namespace Web.Controls
{
    public class ScrollImg : System.Web.UI.UserControl
    {
        protected Literal ltScrollImgList;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                ScrollImgList();
            }
        }

        #region ScrollImgList
        protected void ScrollImgList()
        {
            System.Collections.IList teachers;
            teachers = TeacherService.Instance().GetScrollImgList();
            // Placeholders are filled by plain string Replace, so both occurrences of {URL} and
            // {title} are filled. The img tag calls the page script DrawImage2 with the same 80 by
            // 100 box.
            string template = "<div class=\"pic\">\n<a href=\"{URL}\" target=\"_blank\" title=\"{title}\"><img src=\"{img}\" width=\"80\" height=\"100\" onload=\"javascript:DrawImage2(this,80,100);\"/></a>\n<a href=\"{URL}\" target=\"_blank\" title=\"{title}\">{userName}</a>\n</div>\n";
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            string html;
            foreach (Teacher item in teachers)
            {
                // Each pass starts again from the unchanged template, so one teacher's values
                // never carry over to the next.
                html = template;
                // Photo and name are HTML-encoded. The detail URL goes in as the service returns
                // it.
                html = html.Replace("{img}", HttpUtility.HtmlEncode(item.Photo.ToString()));
                html = html.Replace("{userName}", HttpUtility.HtmlEncode(TeacherService.Instance().GetRealName(item)));
                html = html.Replace("{URL}", TeacherService.Instance().GetTeacherDetailUrl(item.ID.ToString()));
                // The title attribute is always emptied.
                html = html.Replace("{title}", string.Empty);
                sb.Append(html);
            }
            ltScrollImgList.Text = sb.ToString();
        }
        #endregion

        #region GetString1
        public static string GetString1(Teacher teacher)
        {
            if (teacher.TeacherStanding == TeacherStanding.专业教师)
            {
                // Standing 专业教师 gets one label and every other standing gets the other, each
                // followed by the real name and a newline.
                return "教    师：" + TeacherService.Instance().GetRealName(teacher) + "\n";
            }
            else
            {
                return "教    员：" + TeacherService.Instance().GetRealName(teacher) + "\n";
            }
        }
        #endregion

        #region GetString2
        public static string GetString2(Teacher teacher)
        {
            if (teacher.TeacherStanding == TeacherStanding.专业教师)
            {
                // Only 专业教师 gets a title line built from ProfessionalTitle. Other standings return
                // an empty string, so callers can concatenate the result either way.
                return "职    称：" + teacher.ProfessionalTitle.ToString() + "级\n";
            }
            else
            {
                return "";
            }
        }
        #endregion
    }
}
