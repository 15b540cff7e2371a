/*
 * Serves a signed-in teacher member a form to fill in or edit a profile, and to upload a profile
 * photo. On the first request, Page_Load checks the user-ID cookie and member type, then
 * BindBaseInfo fills every lookup list. It picks which standing panels show and, when the query
 * has Flag=1, copies the stored Teacher into the controls through BaseBind. On postback,
 * ImageButton5_Click (also reached from ImageButton1) checks the fields in a fixed order, stops at
 * the first failure, and otherwise writes them onto the current Teacher and updates it.
 * Submit1_ServerClick handles only the photo. The hidden teacherStanding field carries the
 * standing number from the first render to the postback checks.
 */
namespace Web
{
    using MIROVIA.AF.Persistence;
    using MIROVIA.Enums;
    using MIROVIA.PageBase;
    using MIROVIA.Services;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using Utility;

    /// <summary>
    /// Code-behind whose control fields are filled in by the page framework from the markup, so
    /// each one must match a control of the same ID.
    /// </summary>
    public class RegisterEdit : PageBase
    {
        protected System.Web.UI.WebControls.Literal ltArea;
        protected Literal ltCanTeachScience;
        protected Literal ltCanTeachScienceType;
        protected Literal ltUserName;
        protected HtmlForm form1;
        protected HtmlInputFile photofile;
        protected HtmlInputSubmit Submit1;
        protected HtmlGenericControl WhereFromDiv;
        protected DropDownList ddlWhereFrom;
        protected RadioButtonList rblResumeStatus;
        protected HtmlInputText RealName;
        protected RadioButtonList RbnGender;
        protected HtmlSelect Birthday;
        protected HtmlInputText Profession;
        protected DropDownList ddlEducationDegree;
        protected HtmlInputText IDCardNumber;
        protected DropDownList ddlProvince;
        protected DropDownList ddlSchool;
        protected HtmlInputText AddSchool;
        protected HtmlTable teacherSee;
        protected DropDownList ddlProfessionalTitle;
        protected HtmlInputText txtLastServiceSchool;
        protected HtmlSelect selTeachingAge;
        protected HtmlSelect selTeachScience;
        protected DropDownList ddlTeachSchoolType;
        protected HtmlTable standing1;
        protected DropDownList ddlStanding;
        protected HtmlTable standing2;
        protected HtmlInputHidden teacherStanding;
        protected HtmlInputText LiveAddress;
        protected HtmlInputText PhoneNumber;
        protected HtmlInputText TelePhoneNumber;
        protected HtmlInputText QQNumber;
        protected HtmlInputText Email;
        protected HtmlInputText Postcode;
        protected HtmlInputText WorkAddress;
        protected ListBox lbCanTeachScience2;
        protected HtmlInputHidden CanTeachScience;
        protected HtmlInputText OthersTeachScience;
        protected HtmlTextArea Certification;
        protected HtmlTextArea OnselfDescription;
        protected ListBox lbCanTeachAddress;
        protected ListBox lbCanTeachAddress2;
        protected HtmlInputHidden CanTeachAddress;
        protected HtmlTextArea CanTeachDetailsAddress;
        protected HtmlTextArea TeachResume;
        protected CheckBoxList cblCanTeachType;
        protected HtmlTextArea AskForMoney;
        protected ImageButton ImageButton5;
        protected HyperLink HyperLink2;
        protected ImageButton ImageButton1;
        protected HyperLink HyperLink1;
        /// <summary>
        /// Starts as the placeholder image path; BaseBind swaps in the stored photo path only when
        /// the teacher has one.
        /// </summary>
        protected string PhotoImgUrl = "images/jianli_photo.jpg";
        /// <summary>
        /// Stays "0" until BindBaseInfo stores the current user's standing as its integer text, for
        /// example "2" for a standing whose underlying value is 2.
        /// </summary>
        protected string UserStandin = "0";

        /// <summary>
        /// Copies a stored Teacher into the form controls for editing. Text values are HtmlDecoded
        /// because ImageButton5_Click HtmlEncodes them before saving. Each SelectedValue set here
        /// relies on the lists that BindBaseInfo has already bound before this runs.
        /// </summary>
        protected void BaseBind(DomainModel.Entities.Teacher the_UserInfoEntiti)
        {
            if (the_UserInfoEntiti.Gender)
            {
                this.RbnGender.SelectedValue = "1";
            }
            else
            {
                this.RbnGender.SelectedValue = "0";
            }
            // Selects the year option whose Value equals the stored int as text; for example 1985
            // selects the option valued "1985". If no option matches, the selection is left as it
            // was.
            for (int i = 0; i < this.Birthday.Items.Count; i++)
            {
                int birthday = the_UserInfoEntiti.Birthday;
                if (birthday.ToString() == this.Birthday.Items[i].Value)
                {
                    this.Birthday.SelectedIndex = i;
                    break;
                }
            }
            this.WhereFromDiv.Visible = false;
            if (!string.IsNullOrEmpty(the_UserInfoEntiti.Photo))
            {
                this.PhotoImgUrl = the_UserInfoEntiti.Photo;
            }
            // The profile links appear only once the teacher has a SarialNumber, because they
            // carry it in the query string.
            if (!string.IsNullOrEmpty(the_UserInfoEntiti.SarialNumber))
            {
                this.HyperLink1.Visible = true;
                this.HyperLink1.NavigateUrl = "/TeacherDetail.aspx?SNo=" + the_UserInfoEntiti.SarialNumber;
                this.HyperLink1.Target = "_blank";
                this.HyperLink2.Visible = true;
                this.HyperLink2.NavigateUrl = "/TeacherDetail.aspx?SNo=" + the_UserInfoEntiti.SarialNumber;
                this.HyperLink2.Target = "_blank";
            }
            this.RealName.Value = Server.HtmlDecode(the_UserInfoEntiti.RealName);
            this.Profession.Value = Server.HtmlDecode(the_UserInfoEntiti.Profession);
            this.ddlEducationDegree.SelectedValue = the_UserInfoEntiti.EducationDegree;
            this.IDCardNumber.Value = Server.HtmlDecode(the_UserInfoEntiti.IDCardNumber);
            this.ddlStanding.SelectedValue = the_UserInfoEntiti.Standing;
            this.ddlProvince.SelectedValue = the_UserInfoEntiti.NativePlace.ToString();
            this.ddlSchool.SelectedValue = the_UserInfoEntiti.School;
            this.ddlProfessionalTitle.SelectedValue = the_UserInfoEntiti.ProfessionalTitle;
            this.selTeachingAge.Value = Server.HtmlDecode(the_UserInfoEntiti.TeachingAge.ToString());
            this.selTeachScience.Value = Server.HtmlDecode(the_UserInfoEntiti.TeachScience);
            this.txtLastServiceSchool.Value = Server.HtmlDecode(the_UserInfoEntiti.LastServiceSchool);
            this.ddlTeachSchoolType.SelectedValue = the_UserInfoEntiti.TeachSchoolType;
            this.LiveAddress.Value = Server.HtmlDecode(the_UserInfoEntiti.LiveAddress);
            this.PhoneNumber.Value = Server.HtmlDecode(the_UserInfoEntiti.PhoneNumber);
            this.TelePhoneNumber.Value = Server.HtmlDecode(the_UserInfoEntiti.TelePhoneNumber);
            this.QQNumber.Value = Server.HtmlDecode(the_UserInfoEntiti.QQNumber);
            this.Email.Value = Server.HtmlDecode(the_UserInfoEntiti.Email);
            // After an email is stored, the field is made read-only in the browser. The value is
            // still posted and saved again on submit.
            if (!string.IsNullOrEmpty(the_UserInfoEntiti.Email))
            {
                this.Email.Attributes.Add("readonly", "true");
            }
            this.WorkAddress.Value = Server.HtmlDecode(the_UserInfoEntiti.WorkAddress);
            int scienceID = 0;
            // CanTeachScience is a comma list; a null list becomes empty and blank entries are
            // dropped, so "3,5," gives the items "3" and "5". A numeric entry gets its display
            // text from GetCanTeachScienceAllName. Any other entry goes through
            // GetCanTeachScienceIDByName. In both cases the item value stays the raw token.
            string[] sciences = (the_UserInfoEntiti.CanTeachScience ?? "").Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            this.lbCanTeachScience2.Items.Clear();
            for (int j = 0; j < sciences.Length; j++)
            {
                if (int.TryParse(sciences[j], out scienceID))
                {
                    this.lbCanTeachScience2.Items.Add(new ListItem(CanTeachScienceService.Instance().GetCanTeachScienceAllName(scienceID), sciences[j]));
                }
                else
                {
                    this.lbCanTeachScience2.Items.Add(new ListItem(CanTeachScienceService.Instance().GetCanTeachScienceIDByName(sciences[j]), sciences[j]));
                }
            }
            // The decoding runs in the reverse order of saving, which SqlEncodes first and then
            // HtmlEncodes, so HtmlDecode has to come first here.
            this.OthersTeachScience.Value = Utility.SqlDecode(Server.HtmlDecode(the_UserInfoEntiti.OthersTeachScience));
            this.Certification.Value = Utility.SqlDecode(Server.HtmlDecode(the_UserInfoEntiti.Certification));
            this.OnselfDescription.Value = Utility.SqlDecode(Server.HtmlDecode(the_UserInfoEntiti.OnselfDescription));
            // Each stored address token becomes both the text and the value of an item in the
            // chosen-area list.
            string[] addresses = (the_UserInfoEntiti.CanTeachAddress ?? "").Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            this.lbCanTeachAddress2.Items.Clear();
            for (int k = 0; k < addresses.Length; k++)
            {
                this.lbCanTeachAddress2.Items.Add(new ListItem(addresses[k], addresses[k]));
            }
            this.CanTeachDetailsAddress.Value = Utility.SqlDecode(Server.HtmlDecode(the_UserInfoEntiti.CanTeachDetailsAddress));
            // Ticks every checkbox whose Value equals one of the stored comma-separated names.
            // Names with no matching box are ignored, and boxes not named stay as they were.
            if (!string.IsNullOrEmpty(the_UserInfoEntiti.CanTeachType))
            {
                string[] teachTypes = the_UserInfoEntiti.CanTeachType.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string teachType in teachTypes)
                {
                    for (int l = 0; l < this.cblCanTeachType.Items.Count; l++)
                    {
                        if (this.cblCanTeachType.Items[l].Value == teachType)
                        {
                            this.cblCanTeachType.Items[l].Selected = true;
                        }
                    }
                }
            }
            // An empty stored amount shows the same default text that ImageButton5_Click saves
            // when the field is left blank.
            this.AskForMoney.Value = string.IsNullOrEmpty(the_UserInfoEntiti.AskForMoney) ? "面议" : Server.HtmlDecode(the_UserInfoEntiti.AskForMoney);
            // The enum's ToString gives its member name, which matches the item values that
            // BindResumeStatus adds.
            this.rblResumeStatus.SelectedValue = the_UserInfoEntiti.ResumeStatus.ToString();
            this.TeachResume.Value = Utility.SqlDecode(Server.HtmlDecode(the_UserInfoEntiti.TeachResume));
            // This only clears the local parameter; the caller's reference is untouched.
            the_UserInfoEntiti = null;
        }

        /// <summary>
        /// Runs on the first render only. The lookup lists are bound before anything else so that
        /// BaseBind, called last, can select values in them.
        /// </summary>
        protected void BindBaseInfo()
        {
            MIROVIA.Services.AreaService.Instance().province_bind(this.ddlProvince);
            this.BindEducationDegree();
            this.BindSchool();
            this.BindCanTeachScience();
            this.BindCanTeachScienceType();
            this.BindCanTeachType();
            this.BindResumeStatus();
            this.BindWhereFrom();
            DomainModel.Entities.Teacher currentUser = TeacherService.Instance().GetCurrentUser();
            // With no current user, the page alerts and redirects instead of binding the standing
            // panels, the address list or the saved values.
            if (currentUser == null)
            {
                Jscript.AlertAndRedirect("当前用户不存在，请重新登录！", "/Default.aspx");
            }
            else
            {
                // Parsing the integer text turns the stored standing into the enum. Enum.Parse
                // accepts a number that is not a defined member, and such a value falls through to
                // the default branch of the switch.
                MIROVIA.Enums.TeacherStanding standing = (MIROVIA.Enums.TeacherStanding) Enum.Parse(typeof(MIROVIA.Enums.TeacherStanding), ((int) currentUser.TeacherStanding).ToString());
                // The hidden field keeps the standing number through the postback, where
                // ImageButton5_Click uses it to choose which checks and fields apply.
                this.teacherStanding.Value = ((int) standing).ToString();
                this.UserStandin = ((int) standing).ToString();
                // 专业人士其它 shows the free-text standing panel. 专业教师 shows the standing list plus the
                // teacher-only table. Every other value shows only the standing list.
                switch (standing)
                {
                    case MIROVIA.Enums.TeacherStanding.专业人士其它:
                        this.BindUserStandinStateOthers();
                        break;

                    case MIROVIA.Enums.TeacherStanding.专业教师:
                        this.BindUserStandingStateTeacher((int) standing);
                        break;

                    default:
                        this.BindUserStandingState((int) standing);
                        break;
                }
                this.ltUserName.Text = currentUser.UserName;
                if (!string.IsNullOrEmpty(currentUser.AddSchool))
                {
                    this.AddSchool.Value = currentUser.AddSchool;
                }
                // The province and city IDs come from cookies and decide which teaching areas are
                // offered.
                MIROVIA.Services.Cookie cookie = new MIROVIA.Services.Cookie();
                string the_ProvinceID = cookie.getCookie("ProvinceID");
                string the_CityID = cookie.getCookie("CityID");
                cookie = null;
                this.BindCanTeachAddress(the_ProvinceID, the_CityID);
                // Flag=1 marks the edit path, which preloads the saved values. Without it, the
                // form keeps the defaults of a new registration.
                if ((base.Request["Flag"] != null) && (base.Request["Flag"].ToString() == "1"))
                {
                    this.BaseBind(currentUser);
                }
            }
        }

        /// <summary>
        /// Loads the CanTeachAddress rows for one province and city, with single quotes doubled in
        /// the query text. They are shown as CanTeachAddressName with ID as the value. A null or
        /// empty result hands over to BindCanTeachAddressToo, which tries to set up the data and
        /// queries again.
        /// </summary>
        protected void BindCanTeachAddress(string ProvinceID, string CityID)
        {
            PersistenceService service = PersistenceService.Instance();
            IList<object> list = service.GetDataByHQL("from CanTeachAddress c Where c.ProvinceID='" + (ProvinceID ?? "").Replace("'", "''") + "' and c.CityID='" + (CityID ?? "").Replace("'", "''") + "'");
            if (list == null)
            {
                this.BindCanTeachAddressToo(list, ProvinceID, CityID);
            }
            else if (list.Count < 1)
            {
                this.BindCanTeachAddressToo(list, ProvinceID, CityID);
            }
            else
            {
                this.lbCanTeachAddress.DataSource = list;
                this.lbCanTeachAddress.DataTextField = "CanTeachAddressName";
                this.lbCanTeachAddress.DataValueField = "ID";
                this.lbCanTeachAddress.DataBind();
            }
        }

        /// <summary>
        /// Runs CheckCookieService.Check, then calls SetFirstCanTeacherAddress when the list passed
        /// in is null or empty. Any exception is shown to the user as an alert and followed by a
        /// redirect home.
        /// </summary>
        protected void BindCanTeachAddressToo(IList<object> AddressModles, string ProvinceID, string CityID)
        {
            MIROVIA.Services.CheckCookieService.Instance().Check();
            if (AddressModles == null)
            {
                try
                {
                    AreaService.Instance().SetFirstCanTeacherAddress();
                }
                catch (Exception exception)
                {
                    Jscript.AlertAndRedirect(exception.Message, "/default.aspx");
                }
            }
            else if (AddressModles.Count < 1)
            {
                try
                {
                    AreaService.Instance().SetFirstCanTeacherAddress();
                }
                catch (Exception exception)
                {
                    Jscript.AlertAndRedirect(exception.Message, "/default.aspx");
                }
            }
            // Queries again with the same filter, so the list reflects whatever
            // SetFirstCanTeacherAddress created. A null or empty result still alerts and
            // redirects.
            AddressModles = PersistenceService.Instance().GetDataByHQL("from CanTeachAddress c Where c.ProvinceID='" + (ProvinceID ?? "").Replace("'", "''") + "' and c.CityID='" + (CityID ?? "").Replace("'", "''") + "'");
            if (AddressModles == null)
            {
                Jscript.AlertAndRedirect("系统异常-注册，请联系网站管理员！", "/default.aspx");
            }
            else if (AddressModles.Count < 1)
            {
                Jscript.AlertAndRedirect("系统异常-注册，请联系网站管理员！", "/default.aspx");
            }
            this.lbCanTeachAddress.DataSource = AddressModles;
            this.lbCanTeachAddress.DataTextField = "CanTeachAddressName";
            this.lbCanTeachAddress.DataValueField = "ID";
            this.lbCanTeachAddress.DataBind();
        }

        /// <summary>
        /// The service's string is put into a Literal, which renders it as it stands rather than as
        /// escaped text.
        /// </summary>
        protected void BindCanTeachScience()
        {
            this.ltCanTeachScience.Text = CanTeachScienceService.Instance().GetAllCanteachSecienceList();
        }

        protected void BindCanTeachScienceType()
        {
            this.ltCanTeachScienceType.Text = CanTeachScienceService.Instance().GetDDLCanTeachScienceTypeIDList();
        }

        /// <summary>
        /// Each CanTeachType member name serves as both text and value. The saved CanTeachType is
        /// these names joined by commas, and BaseBind matches them back.
        /// </summary>
        protected void BindCanTeachType()
        {
            foreach (string str in Enum.GetNames(typeof(MIROVIA.Enums.CanTeachType)))
            {
                this.cblCanTeachType.Items.Add(new ListItem(str, str));
            }
        }

        /// <summary>
        /// The degree name is both the text and the value, so the name is what gets stored. The
        /// placeholder at index 0 has an empty value, and ImageButton5_Click rejects an empty value
        /// or "0". A null query result leaves only the placeholder.
        /// </summary>
        protected void BindEducationDegree()
        {
            IList<object> dataByHQL = PersistenceService.Instance().GetDataByHQL("from EducationDegree e");
            if (dataByHQL != null)
            {
                this.ddlEducationDegree.DataSource = dataByHQL;
                this.ddlEducationDegree.DataTextField = "EducationDegreeName";
                this.ddlEducationDegree.DataValueField = "EducationDegreeName";
                this.ddlEducationDegree.DataBind();
            }
            this.ddlEducationDegree.Items.Insert(0, new ListItem("-请选择目前学历-", ""));
        }

        /// <summary>
        /// Shows each member name with its numeric value as text; a member whose value is 3 gets
        /// the value "3". The list is cleared first so repeated calls do not add duplicates.
        /// </summary>
        private void BindProfessionalTitle()
        {
            this.ddlProfessionalTitle.Items.Clear();
            foreach (string str in Enum.GetNames(typeof(MIROVIA.Enums.ProfessionalTitleType)))
            {
                this.ddlProfessionalTitle.Items.Add(new ListItem(str, ((int) Enum.Parse(typeof(MIROVIA.Enums.ProfessionalTitleType), str)).ToString()));
            }
            this.ddlProfessionalTitle.Items.Insert(0, new ListItem("-请选择职称等级-", ""));
        }

        /// <summary>
        /// Member names are both text and value, so the save step can turn the selection back into
        /// the enum with Enum.Parse. The first status is preselected for a new profile, and
        /// BaseBind may change it.
        /// </summary>
        protected void BindResumeStatus()
        {
            foreach (string str in Enum.GetNames(typeof(MIROVIA.Enums.ResumeStatus)))
            {
                this.rblResumeStatus.Items.Add(new ListItem(str, str));
            }
            this.rblResumeStatus.SelectedIndex = 0;
        }

        /// <summary>
        /// School names are used as values, so the profile stores the name. The placeholder at
        /// index 0 has an empty value.
        /// </summary>
        protected void BindSchool()
        {
            IList currentCityOrProvinceSchool = SchoolService.Instance().GetCurrentCityOrProvinceSchool();
            if (currentCityOrProvinceSchool != null)
            {
                this.ddlSchool.DataSource = currentCityOrProvinceSchool;
                this.ddlSchool.DataTextField = "SchoolName";
                this.ddlSchool.DataValueField = "SchoolName";
                this.ddlSchool.DataBind();
            }
            this.ddlSchool.Items.Insert(0, new ListItem("-请选择毕业/就读学校-", ""));
        }

        /// <summary>
        /// Binds the Standing rows whose TeacherStanding equals the given number; the number is
        /// added straight into the query text. Names are used as values.
        /// </summary>
        protected void BindStanding(int the_UserStandin)
        {
            IList<object> dataByHQL = PersistenceService.Instance().GetDataByHQL("from Standing i Where i.TeacherStanding=" + the_UserStandin);
            if (dataByHQL != null)
            {
                this.ddlStanding.DataSource = dataByHQL;
                this.ddlStanding.DataTextField = "StandingName";
                this.ddlStanding.DataValueField = "StandingName";
                this.ddlStanding.DataBind();
            }
            this.ddlStanding.Items.Insert(0, new ListItem("-请选择目前身份-", ""));
        }

        /// <summary>
        /// Same pattern as BindProfessionalTitle: names as text, numeric values as values, and a
        /// cleared list with an empty-valued placeholder at index 0.
        /// </summary>
        private void bindTeachSchoolTypeByOther()
        {
            this.ddlTeachSchoolType.Items.Clear();
            foreach (string str in Enum.GetNames(typeof(MIROVIA.Enums.TeachSchoolType)))
            {
                this.ddlTeachSchoolType.Items.Add(new ListItem(str, ((int) Enum.Parse(typeof(MIROVIA.Enums.TeachSchoolType), str)).ToString()));
            }
            this.ddlTeachSchoolType.Items.Insert(0, new ListItem("请选择学校类型", ""));
        }

        /// <summary>
        /// Gives the same list as the city path below.
        /// </summary>
        private void BindTeachSchoolTypeByProvince()
        {
            this.bindTeachSchoolTypeByOther();
        }

        /// <summary>
        /// A numeric current city ID takes the city path. An empty or non-numeric one takes the
        /// province path. Both paths end in bindTeachSchoolTypeByOther.
        /// </summary>
        private void BindTeachSchoolType()
        {
            if (!string.IsNullOrEmpty(CityService.Instance().GetCurrentCityID()))
            {
                if (Utility.IsNum(CityService.Instance().GetCurrentCityID()))
                {
                    int the_CID = int.Parse(CityService.Instance().GetCurrentCityID());
                    this.BindTeachSchoolTypeByCity(the_CID);
                }
                else
                {
                    this.BindTeachSchoolTypeByProvince();
                }
            }
            else
            {
                this.BindTeachSchoolTypeByProvince();
            }
        }

        /// <summary>
        /// Produces the same list as the province path.
        /// </summary>
        private void BindTeachSchoolTypeByCity(int the_CID)
        {
            this.bindTeachSchoolTypeByOther();
        }

        /// <summary>
        /// Standing list only; the teacher-only fields stay hidden.
        /// </summary>
        protected void BindUserStandingState(int userStandin)
        {
            this.standing1.Visible = true;
            this.standing2.Visible = false;
            this.teacherSee.Visible = false;
            this.BindStanding(userStandin);
        }

        /// <summary>
        /// For 专业教师, also shows the teacher table and binds its title and school-type lists.
        /// ImageButton5_Click requires these fields for this standing.
        /// </summary>
        protected void BindUserStandingStateTeacher(int userStanding)
        {
            this.standing1.Visible = true;
            this.standing2.Visible = false;
            this.teacherSee.Visible = true;
            this.BindStanding(userStanding);
            this.BindTeachSchoolType();
            this.BindProfessionalTitle();
        }

        /// <summary>
        /// Shows only the free-text standing panel, so no standing list is bound for this standing.
        /// </summary>
        protected void BindUserStandinStateOthers()
        {
            this.standing1.Visible = false;
            this.standing2.Visible = true;
            this.teacherSee.Visible = false;
        }

        /// <summary>
        /// The empty-valued placeholder at index 0 makes the save step fall back to 其它 when nothing
        /// is chosen.
        /// </summary>
        protected void BindWhereFrom()
        {
            foreach (string str in Enum.GetNames(typeof(MIROVIA.Enums.WhereFromState)))
            {
                this.ddlWhereFrom.Items.Add(new ListItem(str, str));
            }
            this.ddlWhereFrom.Items.Insert(0, new ListItem("-请选择来路-", ""));
        }

        /// <summary>
        /// Both image buttons share a single submit path.
        /// </summary>
        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            this.ImageButton5_Click(sender, e);
        }

        /// <summary>
        /// Checks the form in a fixed order. The first failing check shows an alert, usually moves
        /// focus to the field, and ends the handler without saving. Only when every check passes
        /// does it copy the values onto the current Teacher, update it and redirect.
        /// </summary>
        protected void ImageButton5_Click(object sender, ImageClickEventArgs e)
        {
            if (string.IsNullOrEmpty(this.RealName.Value.Trim()))
            {
                Jscript.Alert("请填写真实的用户名");
                this.RealName.Focus();
            }
            else if (this.RealName.Value.Length > 20)
            {
                Jscript.Alert("真实姓名不能超过20字符", this.Page);
                this.RealName.Focus();
            }
            else if (string.IsNullOrEmpty(this.Birthday.Value))
            {
                Jscript.Alert("请选择出生年份", this.Page);
            }
            else if (string.IsNullOrEmpty(this.Profession.Value.Trim()))
            {
                Jscript.Alert("专业不能为空", this.Page);
                this.Profession.Focus();
            }
            else if (this.Profession.Value.Length > 200)
            {
                Jscript.Alert("专业长试用不能超过200字符！", this.Page);
                this.Profession.Focus();
            }
            else if (string.IsNullOrEmpty(this.ddlEducationDegree.SelectedValue) || (this.ddlEducationDegree.SelectedValue == "0"))
            {
                Jscript.Alert("请选择您目前的学历", this.Page);
                this.ddlEducationDegree.Focus();
            }
            else if (!string.IsNullOrEmpty(this.IDCardNumber.Value) && (this.IDCardNumber.Value.Length > 20))
            {
                Jscript.Alert("您填写身份证/护照的内容长度不能看好过20个字符！", this.Page);
                this.IDCardNumber.Focus();
            }
            else if (string.IsNullOrEmpty(this.ddlProvince.SelectedValue) || (this.ddlProvince.SelectedValue == "0"))
            {
                Jscript.Alert("请选择出生地省份", this.Page);
                this.ddlProvince.Focus();
            }
            else if (string.IsNullOrEmpty(this.teacherStanding.Value))
            {
                Jscript.Alert("当前用户身份异常", this.Page);
                this.teacherStanding.Focus();
            }
            else
            {
                // The free-text standing is read straight from the posted form as txtStanding.
                // Every other standing needs a choice in the standing list.
                if (int.Parse(this.teacherStanding.Value) == (int) MIROVIA.Enums.TeacherStanding.专业人士其它)
                {
                    if (string.IsNullOrEmpty(base.Request["txtStanding"]))
                    {
                        Jscript.Alert("请填写您目前的学历", this.Page);
                        this.teacherStanding.Focus();
                        return;
                    }
                }
                else if (string.IsNullOrEmpty(this.ddlStanding.SelectedValue) || (this.ddlStanding.SelectedValue == "0"))
                {
                    Jscript.Alert("请选择目前身份", this.Page);
                    this.ddlStanding.Focus();
                    return;
                }
                // Extra checks apply only to 专业教师. The teaching age must be numeric because the
                // save step calls int.Parse on it. The last school is read from the posted form
                // and must be at most 100 characters.
                if (int.Parse(this.teacherStanding.Value) == (int) MIROVIA.Enums.TeacherStanding.专业教师)
                {
                    if (string.IsNullOrEmpty(this.ddlProfessionalTitle.SelectedValue))
                    {
                        Jscript.Alert("请选择您好的职称", this.Page);
                        this.ddlProfessionalTitle.Focus();
                        return;
                    }
                    if (string.IsNullOrEmpty(this.ddlTeachSchoolType.SelectedValue))
                    {
                        Jscript.Alert("请选择您任职的学校类型", this.Page);
                        this.ddlTeachSchoolType.Focus();
                        return;
                    }
                    if (string.IsNullOrEmpty(this.selTeachingAge.Value))
                    {
                        Jscript.Alert("请选择您您的教龄", this.Page);
                        this.selTeachingAge.Focus();
                        return;
                    }
                    if (!Utility.IsNum(this.selTeachingAge.Value))
                    {
                        Jscript.Alert("您的教龄，格式不正确！", this.Page);
                        this.selTeachingAge.Focus();
                        return;
                    }
                    if (string.IsNullOrEmpty(base.Request["txtLastServiceSchool"]))
                    {
                        Jscript.Alert("请填写您最后的任职学校", this.Page);
                        return;
                    }
                    if (base.Request["txtLastServiceSchool"].Length > 100)
                    {
                        Jscript.Alert("填写您最后的任职学校长度不能超过100字符！", this.Page);
                        return;
                    }
                    if (string.IsNullOrEmpty(this.selTeachScience.Value.Trim()) || (this.selTeachScience.Value == "0"))
                    {
                        Jscript.Alert("请选择任教学科", this.Page);
                        this.selTeachScience.Focus();
                        return;
                    }
                }
                if (string.IsNullOrEmpty(this.LiveAddress.Value))
                {
                    Jscript.Alert("请填写住所", this.Page);
                    this.LiveAddress.Focus();
                }
                else if (this.LiveAddress.Value.Length > 200)
                {
                    Jscript.Alert("填写住所内容长度不能超过200个字符！", this.Page);
                    this.LiveAddress.Focus();
                }
                else
                {
                    // At least one of the two numbers is required. Whichever one is checked must
                    // be at most 20 characters; a filled mobile number skips the check on the
                    // landline.
                    if (string.IsNullOrEmpty(this.PhoneNumber.Value))
                    {
                        if (string.IsNullOrEmpty(this.TelePhoneNumber.Value))
                        {
                            Jscript.Alert("请填写电话或手机", this.Page);
                            this.TelePhoneNumber.Focus();
                            return;
                        }
                        if (this.TelePhoneNumber.Value.Length > 20)
                        {
                            Jscript.Alert("电话号码长度不能超过20字符！", this.Page);
                            this.TelePhoneNumber.Focus();
                            return;
                        }
                    }
                    else if (this.PhoneNumber.Value.Length > 20)
                    {
                        Jscript.Alert("手机号码长度不能超过20字符！", this.Page);
                        this.TelePhoneNumber.Focus();
                        return;
                    }
                    if (string.IsNullOrEmpty(this.Email.Value))
                    {
                        Jscript.Alert("请填写Email", this.Page);
                        this.Email.Focus();
                    }
                    else if (this.Email.Value.Length > 50)
                    {
                        Jscript.Alert("Email长度不能超过50个字符！", this.Page);
                        this.Email.Focus();
                    }
                    else if (string.IsNullOrEmpty(this.WorkAddress.Value))
                    {
                        Jscript.Alert("请填工作/学校地址", this.Page);
                        this.WorkAddress.Focus();
                    }
                    else if (this.WorkAddress.Value.Length > 200)
                    {
                        Jscript.Alert("填写工作学校地址的长度不能超过200个字符！", this.Page);
                        this.WorkAddress.Focus();
                    }
                    else
                    {
                        // The new Teacher is replaced at once by the current user loaded from the
                        // service, and that is the entity that gets updated.
                        DomainModel.Entities.Teacher currentUser = new DomainModel.Entities.Teacher();
                        currentUser = TeacherService.Instance().GetCurrentUser();
                        // Counts the non-empty entries in the hidden comma lists, so "3,5," counts
                        // 2. The limits below are 1–15 subjects and 1–18 areas.
                        int scienceCount = this.CanTeachScience.Value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Length;
                        int addressCount = this.CanTeachAddress.Value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Length;
                        if (currentUser == null)
                        {
                            Jscript.Alert("系统异常-register-832", this.Page);
                        }
                        else if ((scienceCount < 1) || (scienceCount > 15))
                        {
                            Jscript.Alert("可教授科目 请保持在1-15个之间", this.Page);
                        }
                        else if (string.IsNullOrEmpty(this.Certification.Value))
                        {
                            Jscript.Alert("所获证书", this.Page);
                            this.Certification.Focus();
                        }
                        else if (this.Certification.Value.Length > 1200)
                        {
                            Jscript.Alert("所获证书内容不能超过1200个字符！", this.Page);
                            this.Certification.Focus();
                        }
                        else if (string.IsNullOrEmpty(this.OnselfDescription.Value))
                        {
                            Jscript.Alert("自我描述", this.Page);
                            this.OnselfDescription.Focus();
                        }
                        else if (this.OnselfDescription.Value.Length > 1200)
                        {
                            Jscript.Alert("自我描述内容不能超过1200个字符！", this.Page);
                            this.OnselfDescription.Focus();
                        }
                        else if ((addressCount < 1) || (addressCount > 18))
                        {
                            Jscript.Alert("可授课区域 请保持在1-18个之间", this.Page);
                            this.lbCanTeachAddress2.Focus();
                        }
                        else
                        {
                            // From here the fields are copied onto the Teacher. Free text is
                            // HtmlEncoded, which BaseBind reverses.
                            currentUser.RealName = Server.HtmlEncode(this.RealName.Value.Trim());
                            currentUser.Gender = base.Request["RbnGender"] == "1";
                            // Birthday was only checked for being non-empty, so int.Parse relies
                            // on the year options holding numbers.
                            currentUser.Birthday = int.Parse(this.Birthday.Value);
                            currentUser.IDCardNumber = Server.HtmlEncode(this.IDCardNumber.Value);
                            currentUser.PhoneNumber = Server.HtmlEncode(this.PhoneNumber.Value);
                            currentUser.TelePhoneNumber = Server.HtmlEncode(this.TelePhoneNumber.Value);
                            currentUser.QQNumber = Server.HtmlEncode(this.QQNumber.Value);
                            currentUser.Email = Server.HtmlEncode(this.Email.Value);
                            currentUser.WorkAddress = Server.HtmlEncode(this.WorkAddress.Value);
                            currentUser.Postcode = Server.HtmlEncode(this.Postcode.Value);
                            currentUser.EducationDegree = this.ddlEducationDegree.SelectedValue;
                            currentUser.NativePlace = int.Parse(this.ddlProvince.SelectedValue);
                            // Only one of Standing and OtherStanding is kept, depending on the
                            // standing; the other is set to an empty string.
                            if (int.Parse(this.teacherStanding.Value) == (int) MIROVIA.Enums.TeacherStanding.专业人士其它)
                            {
                                currentUser.Standing = "";
                                currentUser.OtherStanding = base.Request["txtStanding"];
                            }
                            else
                            {
                                currentUser.OtherStanding = "";
                                currentUser.Standing = this.ddlStanding.SelectedValue;
                            }
                            // The teacher-only fields are filled only for 专业教师. Other standings
                            // get empty values or 0.
                            if (int.Parse(this.teacherStanding.Value) == (int) MIROVIA.Enums.TeacherStanding.专业教师)
                            {
                                currentUser.ProfessionalTitle = this.ddlProfessionalTitle.SelectedValue;
                                currentUser.TeachingAge = int.Parse(this.selTeachingAge.Value);
                                currentUser.TeachSchoolType = this.ddlTeachSchoolType.SelectedValue;
                                currentUser.LastServiceSchool = Server.HtmlEncode(base.Request["txtLastServiceSchool"]);
                                currentUser.TeachScience = Server.HtmlEncode(this.selTeachScience.Value);
                            }
                            else
                            {
                                currentUser.ProfessionalTitle = "";
                                currentUser.TeachingAge = 0;
                                currentUser.TeachSchoolType = "";
                                currentUser.LastServiceSchool = "";
                                currentUser.TeachScience = "";
                            }
                            currentUser.School = this.ddlSchool.SelectedValue;
                            currentUser.AddSchool = Server.HtmlEncode(this.AddSchool.Value.Trim());
                            currentUser.Profession = Server.HtmlEncode(this.Profession.Value);
                            currentUser.LiveAddress = Server.HtmlEncode(this.LiveAddress.Value);
                            currentUser.WorkAddress = Server.HtmlEncode(this.WorkAddress.Value);
                            // These two defaults are overwritten further down by the chosen
                            // ResumeStatus and WhereFrom.
                            currentUser.ResumeStatus = MIROVIA.Enums.ResumeStatus.网站公开简历;
                            currentUser.WhereFrom = MIROVIA.Enums.WhereFromState.其它;
                            currentUser.IsDel = false;
                            // Drops the last character, which the hidden field's trailing comma is
                            // assumed to be, so "3,5," becomes "3,5". The trimmed text is then
                            // HtmlEncoded a second time.
                            string canTeachScience = Server.HtmlEncode(this.CanTeachScience.Value);
                            currentUser.CanTeachScience = Server.HtmlEncode(canTeachScience.Length > 0 ? canTeachScience.Substring(0, canTeachScience.Length - 1) : canTeachScience);
                            currentUser.OthersTeachScience = Server.HtmlEncode(Utility.SqlEncode(this.OthersTeachScience.Value));
                            // Certification goes through LeftStr with 1000 and the description
                            // with 1200. Both are SqlEncoded and then HtmlEncoded, the reverse of
                            // the decode order in BaseBind.
                            currentUser.Certification = Server.HtmlEncode(Utility.SqlEncode(Utility.LeftStr(this.Certification.Value, 1000)));
                            currentUser.OnselfDescription = Server.HtmlEncode(Utility.SqlEncode(Utility.LeftStr(this.OnselfDescription.Value, 1200)));
                            // The address list is passed through LeftStr with 200 before its last
                            // character is dropped. For example, "A,B," becomes "A,B".
                            string canTeachAddress = Utility.LeftStr(this.CanTeachAddress.Value, 200);
                            currentUser.CanTeachAddress = Server.HtmlEncode(Utility.SqlEncode(canTeachAddress.Length > 0 ? canTeachAddress.Substring(0, canTeachAddress.Length - 1) : canTeachAddress));
                            currentUser.CanTeachDetailsAddress = Server.HtmlEncode(Utility.SqlEncode(Utility.LeftStr(this.CanTeachDetailsAddress.Value, 1200)));
                            currentUser.TeachResume = Server.HtmlEncode(Utility.SqlEncode(this.TeachResume.Value));
                            // Joins the ticked type names with commas and removes the trailing
                            // comma. Ticking A and B gives "A,B"; ticking none gives an empty
                            // string.
                            string canTeachType = string.Empty;
                            foreach (ListItem item in this.cblCanTeachType.Items)
                            {
                                if (item.Selected)
                                {
                                    canTeachType = canTeachType + item.Value + ",";
                                }
                            }
                            canTeachType = canTeachType.Length > 0 ? canTeachType.Substring(0, canTeachType.Length - 1) : canTeachType;
                            currentUser.CanTeachType = canTeachType;
                            // The amount comes from the raw posted field and is stored without
                            // encoding. When blank, it falls back to the same default text that
                            // BaseBind shows.
                            currentUser.AskForMoney = string.IsNullOrEmpty(base.Request["AskForMoney"]) ? "面议" : base.Request["AskForMoney"];
                            // The radio value is a member name, as bound in BindResumeStatus, so
                            // Enum.Parse maps it back to the enum.
                            currentUser.ResumeStatus = (MIROVIA.Enums.ResumeStatus) Enum.Parse(typeof(MIROVIA.Enums.ResumeStatus), this.rblResumeStatus.SelectedValue);
                            if (this.ddlWhereFrom.SelectedValue == "")
                            {
                                currentUser.WhereFrom = MIROVIA.Enums.WhereFromState.其它;
                            }
                            else
                            {
                                currentUser.WhereFrom = (MIROVIA.Enums.WhereFromState) Enum.Parse(typeof(MIROVIA.Enums.WhereFromState), this.ddlWhereFrom.SelectedValue);
                            }
                            // After the update, the user-ID cookie is set to this teacher's ID.
                            PersistenceService.Instance().Update(currentUser);
                            MIROVIA.Services.UserService.Instance().SetUserIDCookies(currentUser.ID);
                            // The edit path returns to this page with Flag=1. Response.End stops
                            // the request there, so the registration redirect below runs only when
                            // Flag is not 1.
                            if ((base.Request["Flag"] != null) && (base.Request["Flag"].ToString() == "1"))
                            {
                                Jscript.AlertAndRedirect("修改成功！", "/RegisterEdit.aspx?Flag=1");
                                base.Response.End();
                            }
                            Jscript.AlertAndRedirect("注册成功！", "/Member/T_index.aspx");
                            base.Response.End();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs only on the first request. Response.End stops the request when the user-ID cookie
        /// is missing or the member type is not T. Postbacks skip all binding, so the lists keep
        /// whatever items the controls restore.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                SEOService.Instance().SetSEO(this.Page);
                if (string.IsNullOrEmpty(MIROVIA.Services.UserService.Instance().GetUserIDCookies()))
                {
                    Jscript.AlertAndRedirect("请先填写用户名和密码，再来完成下面的内容！", "Register2.aspx");
                    base.Response.End();
                }
                if (MIROVIA.Services.UserService.Instance().GetCurrentUserMemberType() != MIROVIA.Enums.MemberType.T)
                {
                    Jscript.AlertAndRedirect("对不起您不是教员不能进行下面的操作！", "/Default.aspx");
                    base.Response.End();
                }
                MIROVIA.Services.AreaService.Instance().bindArea(this.ltArea);
                this.BindBaseInfo();
            }
        }

        /// <summary>
        /// Handles only the photo upload; none of the profile fields are read. With no file chosen,
        /// it alerts and reloads the edit page.
        /// </summary>
        protected void Submit1_ServerClick(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.photofile.PostedFile.FileName))
            {
                Jscript.AlertAndRedirect("请选择图片！", "/RegisterEdit.aspx?Flag=1");
            }
            else
            {
                string fileName = this.photofile.PostedFile.FileName;
                // The limit is 204800 bytes, which is 200 × 1024.
                if (this.photofile.PostedFile.ContentLength > 204800)
                {
                    Jscript.Alert("您上传的图片不能超过200k大小！", this.Page);
                }
                else
                {
                    // The extension is taken from the last dot and lowercased, so "me.JPG" gives
                    // ".jpg" and is accepted. A name with no dot gives an empty extension and is
                    // rejected.
                    int startIndex = fileName.LastIndexOf(".");
                    string extension = startIndex < 0 ? string.Empty : fileName.Substring(startIndex).ToLower();
                    if (((((extension != ".gif") && (extension != ".jpg")) && (extension != ".jpeg")) && (extension != ".bmp")) && (extension != ".png"))
                    {
                        Jscript.Alert("文件格式不正确！", this.Page);
                    }
                    else
                    {
                        string newFileName = string.Empty;
                        // Files are grouped into year/month/day folders without zero padding, so a
                        // file saved on the 7th of March goes under "…/3/7/".
                        string year = DateTime.Now.Year.ToString();
                        string month = DateTime.Now.Month.ToString();
                        string day = DateTime.Now.Day.ToString();
                        string fileLocateURL = "~/UpdateFile/BigPic/" + year + "/" + month + "/" + day + "/";
                        string smallFileLocateURL = "~/UpdateFile/SmallPic/" + year + "/" + month + "/" + day + "/";
                        // SaveThumbnailAs returns 1 or 2 for the failures alerted below. Any other
                        // value is taken as success, with newFileName holding the saved name.
                        int saveResult = Utility.SaveThumbnailAs(this.photofile.PostedFile, fileLocateURL, 196, 224, 0, "HomeTeacher", 0, "", fileLocateURL, smallFileLocateURL, 1, out newFileName);
                        if (saveResult == 1)
                        {
                            Jscript.Alert("文件格式不正确！", this.Page);
                        }
                        else if (saveResult == 2)
                        {
                            Jscript.Alert("服务器在创建图片目录时异常，请联系网站管理员！", this.Page);
                        }
                        else
                        {
                            try
                            {
                                // Once the thumbnail is saved, the copy under the big-picture
                                // folder is deleted if it exists. Any error here is swallowed, so
                                // the upload still goes on.
                                if (File.Exists(HttpContext.Current.Server.MapPath(fileLocateURL) + newFileName))
                                {
                                    File.Delete(HttpContext.Current.Server.MapPath(fileLocateURL) + newFileName);
                                }
                            }
                            catch (Exception)
                            {
                            }
                            // The teacher is found from the user-ID cookie rather than from
                            // GetCurrentUser. The stored photo is the small-picture path with "~"
                            // removed, which is what BaseBind later shows through PhotoImgUrl.
                            string userID = MIROVIA.Services.UserService.Instance().GetUserIDCookies();
                            if (string.IsNullOrEmpty(userID))
                            {
                                Jscript.AlertAndRedirect("您未登录或长时间不在线，请重新登录！", "/Login.aspx");
                            }
                            else
                            {
                                DomainModel.Entities.Teacher teacher = (DomainModel.Entities.Teacher) PersistenceService.Instance().Get(typeof(DomainModel.Entities.Teacher), userID);
                                if (teacher == null)
                                {
                                    Jscript.AlertAndRedirect("不存在此用户！", "/Default.aspx");
                                }
                                else
                                {
                                    teacher.Photo = smallFileLocateURL.Replace("~", "") + newFileName;
                                    // The photo state is set to Approved as soon as the file is
                                    // saved, and the page then reloads with Flag=1 so it shows the
                                    // saved values.
                                    teacher.TeacherPhotoState = MIROVIA.Enums.TeacherPhotoState.Approved;
                                    PersistenceService.Instance().Update(teacher);
                                    teacher = null;
                                    Jscript.AlertAndRedirect("形象照片上传成功！", "/RegisterEdit.aspx?Flag=1");
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
