/*
 * Builds HTML fragments for the advanced search pop-ups, choosing one by the Flag query value on
 * the first, non-postback request. Each builder collects markup in a StringBuilder and writes it
 * straight to the response. Every option is a link calling SetReturnValue with the flag, a
 * constant target name such as 'faqdiv', and the option text. Subject, standing and school lists
 * come from services, and area lists come from SQL run through AreaService. The area and school
 * builders both choose city or province scope from cookie values read through CheckCookieService.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Text;
using System.Collections;

using DomainModel.Entities;
using MIROVIA.Services;
using MIROVIA.Enums;

namespace Web.Ajax
{
    /// <summary>
    /// 高级查询机制
    /// </summary>
    public partial class Select : System.Web.UI.Page
    {
        /// <summary>
        /// Heading text of the list being built. Each builder sets it before use in the h4 and the
        /// label cell.
        /// </summary>
        private string FlagName = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            string Flag = string.Empty;
            // On a postback nothing is written at all.
            if (!this.Page.IsPostBack)
            {
                if (Request.QueryString["Flag"] != null)
                {
                    Flag = Request.QueryString["Flag"].ToString().Trim();
                }

                // Keys are case-sensitive and must match exactly; note that "select_Area" starts
                // in lower case while "Select_Gender" does not. A missing or unknown flag falls to
                // default, and the response body stays empty.
                switch (Flag)
                {
                    case "CanTeachScience":
                        TeachScience();//科目 分类
                        break;
                    case "select_Area":
                        Select_Area();//区域 省市
                        break;
                    case "Select_TeacherStanding":
                        Select_TeacherStanding();//教师身份
                        break;
                    case "Select_Gender":
                        Select_Gender();//性别
                        break;
                    case "Select_Sort":
                        Select_Sort();//排序
                        break;
                    case "StudentOrderGrade":
                        StudentOrderGrade();//年级
                        break;
                    case "Select_School":
                        Select_School();//高校选择
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Offers one link per name of the GradeState enum, in declaration order, so a new enum
        /// member adds an option with no other change here.
        /// </summary>
        private void StudentOrderGrade()
        {
            FlagName = "求教年级";

            StringBuilder sb = new StringBuilder();

            // The heading and the label cell both use FlagName, so "求教年级" appears twice: once as
            // the h4 and once beside the links.
            sb.AppendFormat("<h4>{0}：</h4>", FlagName);
            sb.Append("<table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" class=\"table01\">");
            sb.Append("<tr>");
            sb.AppendFormat("<td width=\"98\" class=\"sytl\">{0}:</td>", FlagName);
            sb.Append("<td>");
            sb.Append("<ul>");

            foreach (string name in Enum.GetNames(typeof(GradeState)))
            {
                sb.AppendFormat("<li>|<a href=\"javascript:SetReturnValue('StudentOrderGrade','faqdiv','{0}');\">{0}</a></li>", name);
            }

            sb.Append("</ul>");
            sb.Append("</td>");
            sb.Append("</tr>");
            sb.Append("</table>");

            // Response.Write receives the StringBuilder itself and writes it through its ToString.
            Response.Write(sb);

        }


        /// <summary>
        /// 所有教师授课科目
        /// </summary>
        private void TeachScience()
        {
            FlagName = "可授科目";
            
            //科目类别
            IList list = CanTeachScienceService.Instance().GetCanTeachScienceTypeList();

            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("<h4>{0}：</h4>", FlagName);
            // Emits one table per subject type, and each type triggers a separate service call for
            // its subjects, so n types cost n+1 calls. This foreach casts every item to
            // CanTeachScienceType, unlike the inner loop, which filters by type.
            foreach (CanTeachScienceType Type in list)
            {
                int id = Type.ID;
                //所有科目
                IList ClassIFication = CanTeachScienceService.Instance().GetCanTeachSecienceByType(id);
                sb.Append("<table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" class=\"table01\">");
                sb.Append("<tr>");
                sb.AppendFormat("<td width=\"110\" class=\"sytl\">{0}:</td>", Type.TypeName);

                sb.Append("<td>");

                sb.Append("<ul>");
                // The red first link passes "科目选择", the heading text, rather than a subject name.
                // It is written even when the type has no subjects.
                sb.AppendFormat("<li>|<a href=\"javascript:SetReturnValue('CanTeachScience','faqdiv','科目选择');\" style=\"color:red;\">{0}</a></li>", "全部科目");
                if (ClassIFication.Count > 0)
                {
                    foreach (object obj in ClassIFication)
                    {
                        // Items that are not CanTeachScience are skipped silently.
                        if (obj is CanTeachScience)
                        {
                            CanTeachScience c = (CanTeachScience)obj;
                            sb.AppendFormat("<li>|<a href=\"javascript:SetReturnValue('CanTeachScience','faqdiv','{0}');\">{0}</a></li>", c.CanTeachScienceName);

                        }
                    }
                }
                sb.Append("</ul>");

                sb.Append("</td>");
                sb.Append("</tr>");
                sb.Append("</table>");
            }
            Response.Write(sb);
        }

        /// <summary>
        /// Lists the districts of the cookie city when one is set; otherwise it lists every city of
        /// the cookie province, each with its districts.
        /// </summary>
        private void Select_Area()
        {
            AreaService AreaService = AreaService.Instance();
            FlagName = "区域选择";
            StringBuilder sb = new StringBuilder();
            // Both IDs come from cookies through CheckCookieService, so the list follows the
            // visitor's saved location and not a query value.
            int TeacherProvinceID = CheckCookieService.Instance().GetProvinceID();//省份id
            string ProvinceID = TeacherProvinceID.ToString();
            string CityID = CheckCookieService.Instance().GetCityID().ToString();
            // A province ID of zero or below is replaced by the constant "310000", so whenever no
            // city is set the province branch always runs. For example, cookie values 0 and 0 give
            // the city list for "310000".
            if (TeacherProvinceID <= 0)
            {
                ProvinceID = "310000";
            }
            // CityID is built from an int, so int.Parse cannot throw here.
            if (!string.IsNullOrEmpty(CityID) && int.Parse(CityID) > 0)
            {
                if (Utility.Utility.IsNum(CityID))
                {
                    sb.AppendFormat("<h4>{0}：</h4>", FlagName);
                    sb.Append("<table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" class=\"table01\">");
                    sb.Append("<tr>");
                    sb.AppendFormat("<td width=\"110\" class=\"sytl\">{0}:</td>", FlagName);
                    sb.Append("<td>");
                    sb.Append("<ul>");

                    sb.AppendFormat("<li>|<a href=\"javascript:SetReturnValue('select_Area','faqdiv','区域选择');\" style=\"color:red;\">{0}</a></li>", "全市范围");

                    // Column 0 of each row is the id and column 1 the display name; only the name
                    // reaches the link.
                    string sqlString = "select areaID,area from Area_area where father = '" + CityID + "'";
                    System.Data.DataSet ds = AreaService.GetDataSet(sqlString);
                    // An empty district set still leaves the red "全市范围" link as the only option.
                    if (ds.Tables[0].Rows.Count != 0)
                    {
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            sb.AppendFormat("<li>|<a href=\"javascript:SetReturnValue('select_Area','faqdiv','{0}');\">{0}</a></li>", ds.Tables[0].Rows[i][1].ToString());

                        }
                    }
                    sb.Append("</ul>");
                    sb.Append("</td>");
                    sb.Append("</tr>");
                    sb.Append("</table>");
                }
            }
            else if (!string.IsNullOrEmpty(ProvinceID) && int.Parse(ProvinceID) > 0)
            {

                if (Utility.Utility.IsNum(ProvinceID))
                {
                    //绑定市
                    sb.AppendFormat("<h4>{0}：</h4>", FlagName);
                    sb.Append("<table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" class=\"table01\">");
                    // Each city becomes its own table row and triggers one more query for its
                    // districts, so a province with n cities runs n+1 queries.
                    string sqlString_c = "select cityID,city from Area_city where father = '" + ProvinceID + "'";
                    System.Data.DataSet ds_c = AreaService.GetDataSet(sqlString_c);
                    if (ds_c.Tables[0].Rows.Count != 0)
                    {
                        for (int i = 0; i < ds_c.Tables[0].Rows.Count; i++)
                        {
                            sb.Append("<tr>");
                            sb.AppendFormat("<td width=\"110\" class=\"sytl\">{0}:</td>", ds_c.Tables[0].Rows[i][1].ToString());
                            sb.Append("<td>");
                            sb.Append("<ul>");
                            // Every city row starts with a "全省范围" link carrying "区域选择", the same
                            // value as the whole-city link in the other branch.
                            sb.AppendFormat("<li>|<a href=\"javascript:SetReturnValue('select_Area','faqdiv','区域选择');\" style=\"color:red;\">{0}</a></li>", "全省范围");

                            // Here column 0, the city id, is what connects each city to its
                            // districts.
                            string StringSql = "select areaID,area from Area_area where father = '" + ds_c.Tables[0].Rows[i][0].ToString() + "'";
                            System.Data.DataSet ds = AreaService.GetDataSet(StringSql);
                            if (ds.Tables[0].Rows.Count != 0)
                            {
                                for (int j = 0; j < ds.Tables[0].Rows.Count; j++)
                                {
                                    sb.AppendFormat("<li>|<a href=\"javascript:SetReturnValue('select_Area','faqdiv','{0}');\">{0}</a></li>", ds.Tables[0].Rows[j][1].ToString());
                                }
                            }
                            sb.Append("</ul>");
                            sb.Append("</td>");
                            sb.Append("</tr>");
                        }
                    }
                    // The closing table tag is written after all city rows, so an empty city set
                    // yields a heading and an empty table.
                    sb.Append("</table>");
                }
            }
            Response.Write(sb.ToString());
        }

        /// <summary>
        /// Expects GetAllStanding to return object arrays whose element 0 is a group name and
        /// element 1 an IList of Standing. Each group becomes a row whose red first link carries
        /// the group name itself.
        /// </summary>
        private void Select_TeacherStanding()
        {
            StringBuilder sb = new StringBuilder();
            FlagName = "教师身份选择";
            sb.AppendFormat("<h4>{0}：</h4>", FlagName);
            sb.Append("<table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" class=\"table01\">");
            // A null list skips straight to the closing tag, giving a heading and an empty table.
            IList dsList = StandingService.Instance().GetAllStanding();
            if (dsList != null)
            {
                foreach (object[] obj in dsList)
                {
                    // A null row, a row shorter than two elements or a null name returns from the
                    // method before Response.Write. The whole response then stays empty, not just
                    // that row.
                    if (obj == null)
                    {
                        return;
                    }
                    if (obj.Length < 2)
                    {
                        return;
                    }
                    if (obj[0] == null)
                    {
                        return;
                    }
                    sb.Append("<tr>");
                    sb.AppendFormat("<td width=\"110\" class=\"sytl\">{0}:</td>", obj[0] == null ? "" : obj[0].ToString());

                    sb.Append("<td>");
                    sb.Append("<ul>");
                    sb.AppendFormat("<li>|<a href=\"javascript:SetReturnValue('Select_TeacherStanding','faqdiv','{0}');\" style=\"color:red;\">{0}</a></li>", obj[0].ToString());
                    // A null element 1 still emits the row, with only the group link.
                    if (obj[1] != null)
                    {
                        IList stands = (IList)obj[1];
                        // foreach casts each element to Standing, so any other type throws.
                        foreach (Standing st in stands)
                        {
                            sb.AppendFormat("<li>|<a href=\"javascript:SetReturnValue('Select_TeacherStanding','faqdiv','{0}');\">{0}</a></li>", st.StandingName);
                        }

                    }
                    sb.Append("</ul>");

                    sb.Append("</td>");
                    sb.Append("</tr>");
                }
            }
            sb.Append("</table>");
            Response.Write(sb.ToString());
        }

        /// <summary>
        /// 性别选择
        /// </summary>
        private void Select_Gender()
        {
            // A constant three-item list with no table or heading; each value is sent with
            // 'tancent_3' as the second argument.
            StringBuilder sb = new StringBuilder();
            FlagName = "性别";
            sb.Append("<ul class=\"tancent3\">");
            sb.AppendFormat("<li>·<a href=\"javascript:SetReturnValue('Select_Gender','tancent_3','{0}');\">{0}</a></li>", "不限");
            sb.AppendFormat("<li>·<a href=\"javascript:SetReturnValue('Select_Gender','tancent_3','{0}');\">{0}</a></li>", "男");
            sb.AppendFormat("<li>·<a href=\"javascript:SetReturnValue('Select_Gender','tancent_3','{0}');\">{0}</a></li>", "女");
            sb.Append("</ul>");
            Response.Write(sb.ToString());
        }
        /// <summary>
        /// 排序类型
        /// </summary>
        private void Select_Sort()
        {
            // Same shape as the gender list but with 'tancent_4'; "不限" is sent as literal text
            // like the other two options.
            StringBuilder sb = new StringBuilder();
            FlagName = "排序";
            sb.Append("<ul class=\"tancent3\">");
            sb.AppendFormat("<li>·<a href=\"javascript:SetReturnValue('Select_Sort','tancent_4','{0}');\">{0}</a></li>", "不限");
            sb.AppendFormat("<li>·<a href=\"javascript:SetReturnValue('Select_Sort','tancent_4','{0}');\">{0}</a></li>", "升序");
            sb.AppendFormat("<li>·<a href=\"javascript:SetReturnValue('Select_Sort','tancent_4','{0}');\">{0}</a></li>", "降序");
            sb.Append("</ul>");
            Response.Write(sb.ToString());
        }

        /// <summary>
        /// 高校选择
        /// </summary>
        private void Select_School()
        {
            // Follows the same scope rule as Select_Area. A positive cookie city lists that city's
            // schools in one row. Otherwise the province, defaulting to "310000", gives one row
            // headed by its name from AreaService.
            AreaService asc = AreaService.Instance();
            FlagName = "高校选择";
            StringBuilder sb = new StringBuilder();

            //学生所在地
            int studentAreaID = CheckCookieService.Instance().GetProvinceID();

            string provinceID = studentAreaID.ToString();

            string cityID = CheckCookieService.Instance().GetCityID().ToString();

            if (studentAreaID <= 0)
            {
                provinceID = "310000";
            }


            if (!string.IsNullOrEmpty(cityID) && int.Parse(cityID) > 0)
            {
                if (Utility.Utility.IsNum(cityID))
                {
                    sb.AppendFormat("<h4>{0}：</h4>", FlagName);
                    sb.Append("<table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" class=\"table01\">");
                    sb.Append("<tr>");
                    sb.AppendFormat("<td width=\"98\" class=\"sytl\" valign=\"top\">{0}:</td>", FlagName);
                    sb.Append("<td>");
                    sb.Append("<ul>");

                    sb.AppendFormat("<li>|<a href=\"javascript:SetReturnValue('Select_School','faqdiv','高校选择');\" style=\"color:red;\">{0}</a></li>", "全市所有高校");
                    // cityID is built from an int, so int.Parse cannot throw here.
                    IList cityCollege = SchoolService.Instance().GetByCityID(int.Parse(cityID));//获取市所有高校
                    // A null or empty list still leaves the red "全市所有高校" link as the only option.
                    if (cityCollege != null && cityCollege.Count > 0)
                    {
                        foreach (DomainModel.Entities.School tooltip in cityCollege)
                        {
                            sb.AppendFormat("<li>|<a href=\"javascript:SetReturnValue('Select_School','faqdiv','{0}');\">{0}</a></li>", tooltip.SchoolName.ToString());
                        }
                    }
                    sb.Append("</ul>");
                    sb.Append("</td>");
                    sb.Append("</tr>");
                    sb.Append("</table>");
                }
            }
            else if (!string.IsNullOrEmpty(provinceID) && int.Parse(provinceID) > 0)
            {

                if (Utility.Utility.IsNum(provinceID))
                {
                    sb.AppendFormat("<h4>{0}：</h4>", FlagName);
                    sb.Append("<table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" class=\"table01\">");

                    // Two service calls feed this branch, one for the name and one for the school
                    // list. The label cell shows the province name here, not FlagName.
                    string provinceName = AreaService.Instance().GetProvinceNameByID(int.Parse(provinceID));//所在省名称
                    IList provinceCollege = SchoolService.Instance().GetByProvinceID(int.Parse(provinceID));//获取省所有高校

                    sb.Append("<tr>");
                    sb.AppendFormat("<td width=\"98\" class=\"sytl\" valign=\"top\">{0}:</td>", provinceName);

                    sb.Append("<td>");
                    sb.Append("<ul>");
                    sb.AppendFormat("<li>|<a href=\"javascript:SetReturnValue('Select_School','faqdiv','高校选择');\" style=\"color:red;\">{0}</a></li>", "全省所有高校");
                    if (provinceCollege != null && provinceCollege.Count > 0)
                    {
                        foreach (DomainModel.Entities.School university in provinceCollege)
                        {
                            sb.AppendFormat("<li>|<a href=\"javascript:SetReturnValue('Select_School','faqdiv','{0}');\">{0}</a></li>", university.SchoolName.ToString());
                        }
                    }

                    sb.Append("</ul>");

                    sb.Append("</td>");
                    sb.Append("</tr>");
                    sb.Append("</table>");
                }
            }


            // If neither branch appends anything, an empty string is written.
            Response.Write(sb.ToString());
        }

    }
}
