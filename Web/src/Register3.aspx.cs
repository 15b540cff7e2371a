/*
 * Third step of teacher registration: collects personal, education and teaching details for the
 * account whose ID is in the user cookie, and saves them onto the existing Teacher record.
 * Page_Load turns away requests that have no such cookie or a numeric ID, keeps the ID in
 * ViewState["UserID"] and calls Bind. Bind fills the drop-downs and uses the teacher's
 * TeacherStanding to decide which sections are visible, writing that value into the hidden
 * UserStandin field. R3Submit_Click reads UserStandin back to decide which fields are required and
 * which are saved or blanked. It then updates the record, rewrites the cookie and moves on to
 * Register4.aspx.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MIROVIA.Enums;
using DomainModel.Entities;
using MIROVIA.AF.Persistence;
using MIROVIA.Services;
using Utility;


namespace Web
{
    public partial class Register3 : MIROVIA.PageBase.PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, postbacks included.
            SEOService.Instance().SetSEO(Page);
            if (!Page.IsPostBack)
            {
                if (string.IsNullOrEmpty(UserService.Instance().GetUserIDCookies()))
                {
                    Jscript.AlertAndRedirect("请先填写用户名和密码，再来完成下面的内容！", "Register2.aspx");
                    // Response.End stops the page here, so Bind never runs without a user ID.
                    Response.End();
                }

                //判断是从家长返回的
                int intUserID = 0;
                // A user ID that parses as an integer is sent back to Register2, the same as a
                // missing one; only non-numeric IDs reach Bind.
                if (int.TryParse(UserService.Instance().GetUserIDCookies(), out intUserID))
                {
                    Jscript.AlertAndRedirect("请先填写用户名和密码，再来完成下面的内容！", "Register2.aspx");
                    Response.End();
                }


                // Kept in ViewState so that R3Submit_Click loads the same record on postback.
                ViewState["UserID"] = UserService.Instance().GetUserIDCookies();
                Bind();
            }
        }

        protected void Bind()
        {
            province_bind();

            //目前的学历
            IList<object> educationDegrees = PersistenceService.Instance().GetDataByHQL("from EducationDegree e");
            if (educationDegrees != null)
            {
                ddlEducationDegree.DataSource = educationDegrees;
                ddlEducationDegree.DataTextField = "EducationDegreeName";
                ddlEducationDegree.DataValueField = "EducationDegreeName";
                ddlEducationDegree.DataBind();
            }
            // The blank-valued prompt is inserted at index 0 after binding. Text and value are
            // both the degree name, so the name itself is what gets saved.
            ddlEducationDegree.Items.Insert(0, new ListItem("-请选择目前学历-", ""));

            IList<object> schools = PersistenceService.Instance().GetDataByHQL("from School s");
            if (schools != null)
            {
                ddlSchool.DataSource = schools;
                ddlSchool.DataTextField = "SchoolName";
                ddlSchool.DataValueField = "SchoolName";
                ddlSchool.DataBind();
            }
            ddlSchool.Items.Insert(0, new ListItem("-请选择毕业/就读学校-", ""));


            // The record must already exist from the earlier registration step. If it does not, an
            // alert is shown and the standing-dependent sections stay as the markup sets them.
            Teacher teacher = (Teacher)PersistenceService.Instance().Get(typeof(Teacher), ViewState["UserID"].ToString());
            if (teacher == null)
            {
                Jscript.Alert("系统异常-register3 78");
                return;
            }
            // Passes the stored standing through its name to get its integer value, which the
            // hidden field carries to the submit handler.
            int valueStanding = (int)Enum.Parse(typeof(TeacherStanding), teacher.TeacherStanding.ToString());
            UserStandin.Value = valueStanding.ToString();
            //如果是其他，就显示
            if (valueStanding == (int)TeacherStanding.专业人士其它)
            {
                // 专业人士其它 hides the standing drop-down, shows the free-text txtStanding instead,
                // and hides the teacher-only section.
                standing1.Visible = false;
                standing2.Visible = true;
                teacherSee.Visible = false;
            }
            else if (valueStanding == (int)TeacherStanding.专业教师) //还是教师
            {
                // 专业教师 shows the standing list and the teacher-only section; the title and
                // school-type lists are filled only in this branch.
                standing1.Visible = true;
                standing2.Visible = false;
                teacherSee.Visible = true;

                // Standing rows are filtered by the integer standing value, which comes from the
                // enum, not from form input.
                IList<object> standings = PersistenceService.Instance().GetDataByHQL("from Standing i Where i.TeacherStanding=" + valueStanding);
                if (standings != null)
                {
                    ddlStanding.DataSource = standings;
                    ddlStanding.DataTextField = "StandingName";
                    ddlStanding.DataValueField = "StandingName";
                    ddlStanding.DataBind();
                }
                ddlStanding.Items.Insert(0, new ListItem("-请选择目前身份-", ""));


                //绑定头衔与学校类型
                BindTeachSchoolType();
                BindProfessionalTitle();
            }
            else
            {
                // Any other standing gets the filtered standing list but no teacher section.
                standing1.Visible = true;
                standing2.Visible = false;
                teacherSee.Visible = false;
                IList<object> standings = PersistenceService.Instance().GetDataByHQL("from Standing i Where i.TeacherStanding=" + valueStanding);
                if (standings != null)
                {
                    ddlStanding.DataSource = standings;
                    ddlStanding.DataTextField = "StandingName";
                    ddlStanding.DataValueField = "StandingName";
                    ddlStanding.DataBind();
                }
                ddlStanding.Items.Insert(0, new ListItem("-请选择目前身份-", ""));
            }

        }

        //绑定中学小学等学校类型
        private void BindTeachSchoolType()
        {
            // Every branch ends in bindTeachSchoolTypeByOther, so the list is the same whether or
            // not the current city ID is numeric.
            if (!string.IsNullOrEmpty(CityService.Instance().GetCurrentCityID()))
            {
                if (Utility.Utility.IsNum(CityService.Instance().GetCurrentCityID()))
                {
                    int the_CID = int.Parse(CityService.Instance().GetCurrentCityID());
                    BindTeachSchoolTypeByCity(the_CID);
                }
                else
                {
                    BindTeachSchoolTypeByProvince();
                }
            }
            else
            {
                BindTeachSchoolTypeByProvince();
            }
        }

        //绑定市的学校类型
        private void BindTeachSchoolTypeByCity(int the_CID)
        {
            bindTeachSchoolTypeByOther();
        }

        //绑定省的学校类型
        private void BindTeachSchoolTypeByProvince()
        {
            bindTeachSchoolTypeByOther();
        }

        /// <summary>
        /// Rebuilds the list from TeachSchoolType, using each enum name as the text and its integer
        /// value as the item value. An empty-valued prompt goes at index 0, and R3Submit_Click
        /// treats it as no choice. Clearing the list first keeps repeated calls from adding
        /// duplicate items.
        /// </summary>
        private void bindTeachSchoolTypeByOther()
        {
            ddlTeachSchoolType.Items.Clear();
            string[] names = Enum.GetNames(typeof(MIROVIA.Enums.TeachSchoolType));
            foreach (string name in names)
            {
                ddlTeachSchoolType.Items.Add(new ListItem(name, ((int)Enum.Parse(typeof(MIROVIA.Enums.TeachSchoolType), name)).ToString()));
            }

            ddlTeachSchoolType.Items.Insert(0, new ListItem("请选择学校类型", ""));
        }

        /// <summary>
        /// Same pattern as the school-type list, over ProfessionalTitleType.
        /// </summary>
        private void BindProfessionalTitle()
        {
            ddlProfessionalTitle.Items.Clear();
            string[] names = Enum.GetNames(typeof(ProfessionalTitleType));
            foreach (string name in names)
            {
                ddlProfessionalTitle.Items.Add(new ListItem(name, ((int)Enum.Parse(typeof(ProfessionalTitleType), name)).ToString()));
            }
            ddlProfessionalTitle.Items.Insert(0, new ListItem("-请选择职称等级-", ""));
        }

        private void province_bind()
        {
            AreaService areaService = AreaService.Instance();
            string sql = "select provinceID,province from Area_province";
            DataSet ds = areaService.GetDataSet(sql);
            // AppendDataBoundItems keeps any items declared in the markup in front of the bound
            // provinces. The value is provinceID, which R3Submit_Click parses into NativePlace.
            ddlProvince.AppendDataBoundItems = true;
            ddlProvince.DataSource = ds;
            ddlProvince.DataValueField = "provinceID";
            ddlProvince.DataTextField = "province";
            ddlProvince.DataBind();
        }

        protected void R3Submit_Click(object sender, ImageClickEventArgs e)
        {
            // The checks run in order. The first one that fails shows its alert and stops the
            // handler, so nothing is saved until every required field passes.
            if (string.IsNullOrEmpty(RealName.Value.Trim()))
            {
                Jscript.Alert("请填写真实的用户名"); RealName.Focus(); return;
            }

            if (string.IsNullOrEmpty(Birthday.Value))
            {
                Jscript.Alert("请选择出生年份"); return;
            }

            if (string.IsNullOrEmpty(Profession.Value.Trim()))
            {
                Jscript.Alert("专业不能为空"); return;
            }

            // Both an empty value and "0" count as no selection.
            if (string.IsNullOrEmpty(ddlEducationDegree.SelectedValue) || ddlEducationDegree.SelectedValue == "0")
            {
                Jscript.Alert("请选择您目前的学历"); return;
            }

            if (string.IsNullOrEmpty(IDCardNumber.Value))
            {
                Jscript.Alert("请填写身份证/护照"); return;
            }

            if (string.IsNullOrEmpty(ddlProvince.SelectedValue) || ddlProvince.SelectedValue == "0")
            {
                Jscript.Alert("请选择出生地省份"); return;
            }

            if (string.IsNullOrEmpty(UserStandin.Value))
            {
                Jscript.Alert("当前用户身份异常"); return;
            }
            // UserStandin holds the value Bind wrote, so the required fields match the visible
            // sections: the free text for 专业人士其它, the drop-down for everything else.
            if (int.Parse(UserStandin.Value) == (int)TeacherStanding.专业人士其它)
            {
                if (string.IsNullOrEmpty(txtStanding.Text.Trim()))
                {
                    Jscript.Alert("请填写您目前的学历"); return;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(ddlStanding.SelectedValue) || ddlStanding.SelectedValue == "0")
                {
                    Jscript.Alert("请选择目前身份"); return;
                }
            }

            //如果是家教老师
            if (int.Parse(UserStandin.Value) == (int)TeacherStanding.专业教师)
            {
                if (string.IsNullOrEmpty(ddlProfessionalTitle.SelectedValue))
                {
                    Jscript.Alert("请选择您好的职称"); return;
                }

                if (string.IsNullOrEmpty(ddlTeachSchoolType.SelectedValue))
                {
                    Jscript.Alert("请选择您任职的学校类型"); return;
                }

                // selTeachingAge must be numeric because it is parsed into TeachingAge when
                // saving.
                if (string.IsNullOrEmpty(selTeachingAge.Value))
                {
                    Jscript.Alert("请选择您您的教龄"); return;
                }
                else
                {
                    if (!Utility.Utility.IsNum(selTeachingAge.Value))
                    {
                        Jscript.Alert("您的教龄，格式不正确！");
                        return;
                    }
                }

                if (string.IsNullOrEmpty(txtLastServiceSchool.Text))
                {
                    Jscript.Alert("请填写您最后的任职学校"); return;
                }

                if (string.IsNullOrEmpty(selTeachScience.Value.Trim()) || selTeachScience.Value == "0")
                {
                    Jscript.Alert("请选择任教学科"); return;
                }

            }

            if (string.IsNullOrEmpty(LiveAddress.Value))
            {
                Jscript.Alert("请填写住所"); return;
            }

            if (string.IsNullOrEmpty(TelePhoneNumber.Value))
            {
                Jscript.Alert("请填写电话"); return;
            }

            if (string.IsNullOrEmpty(Email.Value))
            {
                Jscript.Alert("请填写Email"); return;
            }

            if (string.IsNullOrEmpty(Address.Value))
            {
                Jscript.Alert("请填写通信地址"); return;
            }

            Teacher teacher = new Teacher();
            // The record is loaded by the ViewState ID; fields not assigned below keep their
            // stored values.
            teacher = (Teacher)PersistenceService.Instance().Get(typeof(Teacher), ViewState["UserID"].ToString());
            if (teacher == null)
            {
                Jscript.Alert("系统异常-register3 78");
                return;
            }
            teacher.RealName = RealName.Value.Trim();
            // An RbnGender value of "1" maps to true; any other value, or no selection, maps to
            // false.
            teacher.Gender = RbnGender.SelectedValue == "1" ? true : false;
            // The selected birth year is stored as an integer.
            teacher.Birthday = int.Parse(Birthday.Value);
            teacher.IDCardNumber = IDCardNumber.Value;
            teacher.PhoneNumber = PhoneNumber.Value;
            teacher.TelePhoneNumber = TelePhoneNumber.Value;
            teacher.QQNumber = QQNumber.Value;
            teacher.Email = Email.Value;
            teacher.Address = Address.Value;
            teacher.Postcode = Postcode.Value;
            teacher.EducationDegree = ddlEducationDegree.SelectedValue;
            // The selected province ID becomes NativePlace.
            teacher.NativePlace = int.Parse(ddlProvince.SelectedValue);

            //赋值目前身份
            if (int.Parse(UserStandin.Value) == (int)TeacherStanding.专业人士其它)
            {
                // Exactly one of Standing and OtherStanding holds a value; the other is set to
                // empty.
                teacher.Standing = "";
                teacher.OtherStanding = txtStanding.Text;
            }
            else
            {
                teacher.OtherStanding = "";
                teacher.Standing = ddlStanding.SelectedValue;
            }

            //头衔、教龄、学校类型、上一任职学校、任教学科

            if (int.Parse(UserStandin.Value) == (int)TeacherStanding.专业教师)
            {
                // Teaching details are kept only for 专业教师. Every other standing has them reset to
                // empty strings and zero, so values from an earlier save are cleared.
                teacher.ProfessionalTitle = ddlProfessionalTitle.SelectedValue;
                teacher.TeachingAge = int.Parse(selTeachingAge.Value);
                teacher.TeachSchoolType = ddlTeachSchoolType.SelectedValue;
                teacher.LastServiceSchool = txtLastServiceSchool.Text.Trim();
                teacher.TeachScience = selTeachScience.Value;
            }
            else
            {
                teacher.ProfessionalTitle = "";
                teacher.TeachingAge = 0;
                teacher.TeachSchoolType = "";
                teacher.LastServiceSchool = "";
                teacher.TeachScience = "";
            }
            teacher.School = ddlSchool.SelectedValue;
            teacher.AddSchool = AddSchool.Value.Trim();
            teacher.Profession = Profession.Value;

            teacher.LiveAddress = LiveAddress.Value;
            // Fields that are filled in later are set here to empty or default values:
            // ResumeStatus 网站不公开简历, WhereFrom 其它, and IsDel false.
            teacher.WorkAddress = "";
            teacher.Address = Address.Value;
            teacher.CanTeachScience = "";

            teacher.OthersTeachScience = "";
            teacher.Certification = "";
            teacher.OnselfDescription = "";
            teacher.CanTeachAddress = "";

            teacher.CanTeachDetailsAddress = "";

            teacher.TeachResume = "";
            teacher.CanTeachType = "";
            teacher.AskForMoney = "";
            teacher.ResumeStatus = ResumeStatus.网站不公开简历;
            teacher.WhereFrom = WhereFromState.其它;
            teacher.IsDel = false;

            // The record is saved before the cookie is rewritten with teacher.ID and
            // Response.Redirect ends this request.
            PersistenceService.Instance().Update(teacher);

            //写cookies
            UserService.Instance().SetUserIDCookies(teacher.ID);

            Response.Redirect("Register4.aspx");


        }

    }
}
