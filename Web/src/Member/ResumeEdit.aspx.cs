/*
 * Lets the logged-in teacher view and edit their resume. On first load, Bind fills every lookup
 * list through province_bind and BaseBind, then loads the current teacher and copies its fields
 * into the controls. On submit, Button1_Click rebuilds the chosen subject and area lists from
 * hidden comma-separated fields and validates the form, alerting at the first failing field. It
 * then writes the values onto the teacher reloaded by cookie user ID and saves it. The standing
 * number kept in UserStandin decides which sections show and which fields are required and saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MIROVIA.AF.Persistence;
using DomainModel.Entities;
using Utility;
using MIROVIA.Services;
using MIROVIA.Enums;
using System.Data;
namespace Web.Member
{
    public class ResumeEdit : System.Web.UI.Page
    {
        /// <summary>
        /// Shows whether the teacher has a photo stored.
        /// </summary>
        protected Literal ltPhotoSubmitState;
        protected Literal ltUserName;
        protected Literal ltSNo;
        protected Literal ltSNo2;
        protected TextBox tbRealName;
        protected RadioButtonList rblG;
        protected TextBox tbProfession;
        protected System.Web.UI.HtmlControls.HtmlSelect Birthday;
        protected DropDownList ddlEducationDegree;
        protected TextBox tbIDCardNumber;
        /// <summary>
        /// Carries the integer TeacherStanding from BaseBind to the postback, where Button1_Click
        /// parses it back to pick its validation and saving rules.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden UserStandin;
        /// <summary>
        /// Visibility of standing1, standing2 and teacherSee is set in BaseBind from the standing
        /// number.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlGenericControl standing1;
        protected DropDownList ddlStanding;
        protected System.Web.UI.HtmlControls.HtmlGenericControl standing2;
        protected TextBox txtStanding;
        protected DropDownList ddlProvince;
        protected DropDownList ddlSchool;
        protected System.Web.UI.HtmlControls.HtmlInputText AddSchool;
        protected System.Web.UI.HtmlControls.HtmlGenericControl teacherSee;
        protected DropDownList ddlProfessionalTitle;
        protected TextBox txtLastServiceSchool;
        protected System.Web.UI.HtmlControls.HtmlSelect selTeachingAge;
        protected System.Web.UI.HtmlControls.HtmlSelect selTeachScience;
        protected DropDownList ddlTeachSchoolType;
        protected TextBox tbLiveAddress;
        protected TextBox tbPhoneNumber;
        protected TextBox tbTelePhoneNumber;
        protected TextBox tbQQNumber;
        protected TextBox tbEmail;
        protected TextBox tbAddress;
        protected TextBox tbPostcode;
        /// <summary>
        /// lbCanTeachScience is bound to every subject. lbCanTeachScience2 holds the chosen ones as
        /// a comma-separated string mirrored in the CanTeachScience hidden field. Button1_Click
        /// reads that hidden field, not the list box, on submit.
        /// </summary>
        protected ListBox lbCanTeachScience;
        protected ListBox lbCanTeachScience2;
        protected System.Web.UI.HtmlControls.HtmlInputHidden CanTeachScience;
        protected TextBox tbOthersTeachScience;
        protected TextBox tbCertification;
        protected TextBox tbOnselfDescription;
        /// <summary>
        /// Teachable areas use the same pair of list boxes plus hidden field as subjects, with
        /// CanTeachAddress as the field.
        /// </summary>
        protected ListBox lbCanTeachAddress;
        protected ListBox lbCanTeachAddress2;
        protected System.Web.UI.HtmlControls.HtmlInputHidden CanTeachAddress;
        protected TextBox tbCanTeachDetailsAddress;
        protected TextBox tbTeachResume;
        protected CheckBoxList cblCanTeachType;
        protected TextBox tbAskForMoney;
        protected Button Button1;

        protected string _Title = ConfigData.Title;
        /// <summary>
        /// Public so the page markup can read it. It holds either the teacher's photo path or the
        /// default image path set in Bind.
        /// </summary>
        public string photoStr = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Controls are filled only on the first request. On postback the posted values stay as
            // entered, so Button1_Click sees the user's edits.
            if (!this.Page.IsPostBack)
            {
                Bind();
            }
        }

        /// <summary>
        /// Lookup lists must be bound before the teacher's values are selected, because setting
        /// SelectedValue on a filled list to a value it lacks throws. That exception reaches the
        /// catch below.
        /// </summary>
        private void Bind()
        {

            province_bind();

            BaseBind();
            try
            {
                // Any exception from here on, including the lookup of the logged-in teacher, goes
                // to the catch. The catch alerts the message and redirects to the login URL built
                // from the current URL.
                Teacher model = TeacherService.Instance().CheckAndGetTeacherUser();
                if (!string.IsNullOrEmpty(model.Photo))
                {
                    photoStr = model.Photo;
                    ltPhotoSubmitState.Text = "已上传";
                }
                else
                {
                    // A teacher without a photo gets the default image path and the 未上传 state
                    // text.
                    photoStr = "../images/user_poto.jpg";
                    ltPhotoSubmitState.Text = "未上传";
                }

                ltUserName.Text = model.UserName;
                ltSNo.Text = model.SarialNumber;
                ltSNo2.Text = model.SarialNumber;
                tbRealName.Text = model.RealName;
                // Gender true maps to radio value 1 and false to 0. Button1_Click maps it back the
                // same way.
                if (model.Gender) rblG.SelectedValue = "1"; else rblG.SelectedValue = "0";
                // Birthday is an HtmlSelect, so the option is found by comparing the stored number
                // as text with each option value. With no match the default selection stays.
                for (int i = 0; i < Birthday.Items.Count; i++)
                {
                    if (model.Birthday.ToString() == Birthday.Items[i].Value)
                    {
                        Birthday.SelectedIndex = i;
                        break;
                    }
                }
                tbProfession.Text = model.Profession;
                // Degree, standing and school lists are bound with names as values, so the stored
                // strings select directly.
                ddlEducationDegree.SelectedValue = model.EducationDegree;
                tbIDCardNumber.Text = model.IDCardNumber;
                ddlStanding.SelectedValue = model.Standing;
                // Province options use provinceID as value, so the int NativePlace is matched as
                // text.
                ddlProvince.SelectedValue = model.NativePlace.ToString();
                ddlSchool.SelectedValue = model.School;
                AddSchool.Value = model.AddSchool;
                ddlProfessionalTitle.SelectedValue = model.ProfessionalTitle;
                selTeachingAge.Value = model.TeachingAge.ToString();
                selTeachScience.Value = model.TeachScience;
                txtLastServiceSchool.Text = model.LastServiceSchool;
                ddlTeachSchoolType.SelectedValue = model.TeachSchoolType;
                tbLiveAddress.Text = model.LiveAddress;
                tbPhoneNumber.Text = model.PhoneNumber;
                tbTelePhoneNumber.Text = model.TelePhoneNumber;
                tbQQNumber.Text = model.QQNumber;
                tbEmail.Text = model.Email;
                tbAddress.Text = model.Address;
                //添加科目
                string canTeachSciences = model.CanTeachScience ?? "";
                // A null subject string is treated as empty, so Split yields nothing. The hidden
                // field gets the raw string, and the chosen list gets one item per entry with the
                // same text and value. For example, "3,7" gives items 3 and 7.
                CanTeachScience.Value = canTeachSciences;
                // RemoveEmptyEntries drops blanks, so a trailing or doubled comma adds no empty
                // item.
                string[] sciences = canTeachSciences.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                // Cleared first so the chosen list never holds duplicates.
                this.lbCanTeachScience2.Items.Clear();
                for (int i = 0; i < sciences.Length; i++)
                {
                    this.lbCanTeachScience2.Items.Add(new ListItem(sciences[i], sciences[i]));
                }
                tbOthersTeachScience.Text = model.OthersTeachScience;
                tbCertification.Text = model.Certification;
                tbOnselfDescription.Text = model.OnselfDescription;
                //更新行政区域
                string canTeachAddresses = model.CanTeachAddress ?? "";
                // Areas are handled exactly like subjects, filling the CanTeachAddress hidden
                // field and lbCanTeachAddress2.
                CanTeachAddress.Value = canTeachAddresses;
                string[] addresses = canTeachAddresses.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                this.lbCanTeachAddress2.Items.Clear();
                for (int i = 0; i < addresses.Length; i++)
                {
                    this.lbCanTeachAddress2.Items.Add(new ListItem(addresses[i], addresses[i]));
                }
                tbCanTeachDetailsAddress.Text = model.CanTeachDetailsAddress;
                //家教类型
                if (!string.IsNullOrEmpty(model.CanTeachType))
                {
                    // Each stored teach type ticks every checkbox with an equal value, and types
                    // with no matching checkbox are ignored. The checkboxes exist only because
                    // BaseBind added them from the CanTeachType enum names earlier in this
                    // request.
                    string[] teachTypes = model.CanTeachType.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string item in teachTypes)
                    {
                        for (int i = 0; i < cblCanTeachType.Items.Count; i++)
                        {
                            if (cblCanTeachType.Items[i].Value == item)
                            {
                                cblCanTeachType.Items[i].Selected = true;
                            }
                        }
                    }
                }
                tbAskForMoney.Text = model.AskForMoney;
                tbTeachResume.Text = model.TeachResume;
                tbPostcode.Text = model.Postcode;
                model = null;


            }
            catch (Exception ex)
            {
                // The redirect target is the login URL, so a missing or failing teacher load sends
                // the user to log in and come back to this page.
                Utility.Jscript.AlertAndRedirect(ex.Message, UserService.Instance().GetGoToLoginUrl(Request.Url.ToString()));             
            }
        }

        #region 绑定
        /// <summary>
        /// Binds every lookup list and sets section visibility from the teacher's standing. Unlike
        /// Bind, it loads the teacher straight from PersistenceService by the cookie user ID.
        /// </summary>
        protected void BaseBind()
        {
            Teacher teacher = (Teacher)PersistenceService.Instance().Get(typeof(Teacher), UserService.Instance().GetUserIDCookies());

            // With no teacher, it alerts and redirects to Default.aspx, and Response.End ends the
            // request before any list is bound.
            if (teacher == null)
            {
                Jscript.AlertAndRedirect("系统异常-resumeedit-aspx-151", "Default.aspx");
                Response.End();
            }

            //绑定学历
            IList<object> list = PersistenceService.Instance().GetDataByHQL("from EducationDegree e");
            if (list != null)
            {
                ddlEducationDegree.DataSource = list;
                ddlEducationDegree.DataTextField = "EducationDegreeName";
                ddlEducationDegree.DataValueField = "EducationDegreeName";
                ddlEducationDegree.DataBind();
            }
            ddlEducationDegree.Items.Insert(0, new ListItem("-请选择目前学历-", ""));

            //绑定学校
            IList<object> list2 = PersistenceService.Instance().GetDataByHQL("from School s");
            if (list2 != null)
            {
                ddlSchool.DataSource = list2;
                ddlSchool.DataTextField = "SchoolName";
                ddlSchool.DataValueField = "SchoolName";
                ddlSchool.DataBind();
            }
            ddlSchool.Items.Insert(0, new ListItem("-请选择毕业/就读学校-", ""));

            //绑定目前体系
            if (teacher == null)
            {
                Jscript.Alert("系统异常-resumeedit-aspx-cs-182");
                return;
            }

            // The enum is turned into text and parsed back to get its integer value. For example,
            // a standing whose numeric value is 2 gives tid 2, which is then written to
            // UserStandin.
            int tid = (int)((TeacherStanding)Enum.Parse(typeof(TeacherStanding), teacher.TeacherStanding.ToString()));

            UserStandin.Value = tid.ToString();

            // Standing 4 hides standing1 and teacherSee and shows standing2. Standing 2 shows
            // standing1 and teacherSee and also binds teach-school types and professional titles.
            // Any other value shows only standing1. Button1_Click follows the same three-way
            // split.
            if (tid == 4)
            {
                //关闭Div
                standing1.Visible = false;
                standing2.Visible = true;
                teacherSee.Visible = false;
            }
            else if (tid == 2)
            {
                standing1.Visible = true;
                standing2.Visible = false;
                teacherSee.Visible = true;

                //绑定目前身份
                IList<object> list3 = PersistenceService.Instance().GetDataByHQL("from Standing i Where i.TeacherStanding=" + tid);
                if (list3 != null)
                {
                    ddlStanding.DataSource = list3;
                    ddlStanding.DataTextField = "StandingName";
                    ddlStanding.DataValueField = "StandingName";
                    ddlStanding.DataBind();
                }
                ddlStanding.Items.Insert(0, new ListItem("-请选择目前身份-", ""));

                //绑定任教类型
                BindTeachSchoolType();

                //绑定职称
                BindProfessionalTitle();
            }
            else
            {
                standing1.Visible = true;
                standing2.Visible = false;
                teacherSee.Visible = false;

                //绑定目前身份
                IList<object> list3 = PersistenceService.Instance().GetDataByHQL("from Standing i Where i.TeacherStanding=" + tid);
                if (list3 != null)
                {
                    ddlStanding.DataSource = list3;
                    ddlStanding.DataTextField = "StandingName";
                    ddlStanding.DataValueField = "StandingName";
                    ddlStanding.DataBind();
                }
                ddlStanding.Items.Insert(0, new ListItem("-请选择目前身份-", ""));
            }

            //绑定擅长科目
            IList<object> listCanSience = PersistenceService.Instance().GetAll(typeof(DomainModel.Entities.CanTeachScience));
            // A null result alerts, redirects and ends the request. An empty list is simply left
            // unbound.
            if (listCanSience == null)
            {
                Jscript.AlertAndRedirect("系统异常-resumeedit-aspx-cs-241", "Default.aspx");
                Response.End();
            }
            if (listCanSience.Count > 0)
            {
                lbCanTeachScience.DataSource = listCanSience;
                lbCanTeachScience.DataTextField = "CanTeachScienceName";
                lbCanTeachScience.DataValueField = "ID";
                lbCanTeachScience.DataBind();
            }

            //绑定授课地点
            IList<object> listTA = PersistenceService.Instance().GetDataByHQL("from CanTeachAddress c Where c.ProvinceID='" + teacher.ProvinceID.ToString() + "'");
            if (listTA != null)
            {
                lbCanTeachAddress.DataSource = listTA;
                lbCanTeachAddress.DataTextField = "CanTeachAddressName";
                lbCanTeachAddress.DataValueField = "ID";
                lbCanTeachAddress.DataBind();
            }

            //绑定授课类型
            foreach (string item in Enum.GetNames(typeof(CanTeachType)))
            {
                // Each CanTeachType enum name becomes both text and value, which is the form
                // stored in Teacher.CanTeachType.
                cblCanTeachType.Items.Add(new ListItem(item, item));
            }
        }

        #region 绑定任教类型
        /// <summary>
        /// Picks the city or province variant depending on whether the current city ID is present
        /// and numeric. Both variants end in bindTeachSchoolTypeByOther, so the list is the same
        /// either way.
        /// </summary>
        private void BindTeachSchoolType()
        {
            if (!string.IsNullOrEmpty(CityService.Instance().GetCurrentCityID()))
            {
                if (Utility.Utility.IsNum(CityService.Instance().GetCurrentCityID()))
                {
                    // The city ID is parsed only after IsNum has accepted it.
                    int cid = int.Parse(CityService.Instance().GetCurrentCityID());
                    //这是默认的任教类型
                    BindTeachSchoolTypeByCity(cid);
                }
                else
                {
                    //这是默认的任教类型
                    BindTeachSchoolTypeByProvince();
                }
            }
            else
            {
                //这是默认的任教类型
                BindTeachSchoolTypeByProvince();
            }
        }

        private void BindTeachSchoolTypeByCity(int the_CID)
        {
            //这是默认的任教类型
            bindTeachSchoolTypeByOther();
        }

        private void BindTeachSchoolTypeByProvince()
        {
            bindTeachSchoolTypeByOther();
        }

        /// <summary>
        /// Rebuilds the list from the TeachSchoolType enum, each name as text and its integer as
        /// value. For example, a member whose value is 3 yields an item valued "3". Clear prevents
        /// duplicates on repeated calls, and the empty-valued prompt goes to index 0.
        /// </summary>
        private void bindTeachSchoolTypeByOther()
        {
            //这是默认的任教类型
            ddlTeachSchoolType.Items.Clear();
            foreach (string item in Enum.GetNames(typeof(MIROVIA.Enums.TeachSchoolType)))
            {
                ddlTeachSchoolType.Items.Add(new ListItem(item, ((int)(MIROVIA.Enums.TeachSchoolType)Enum.Parse(typeof(MIROVIA.Enums.TeachSchoolType), item)).ToString()));
            }
            ddlTeachSchoolType.Items.Insert(0, new ListItem("请选择学校类型", ""));
        }
        #endregion

        #region 绑定职称类型
        /// <summary>
        /// Same pattern for ProfessionalTitleType: enum names as text, integer values as values,
        /// then an empty-valued prompt first. Teacher.ProfessionalTitle therefore stores the
        /// integer as a string.
        /// </summary>
        private void BindProfessionalTitle()
        {
            ddlProfessionalTitle.Items.Clear();
            foreach (string item in Enum.GetNames(typeof(ProfessionalTitleType)))
            {
                ddlProfessionalTitle.Items.Add(new ListItem(item, ((int)(ProfessionalTitleType)Enum.Parse(typeof(ProfessionalTitleType), item)).ToString()));
            }
            ddlProfessionalTitle.Items.Insert(0, new ListItem("-请选择职称等级-", ""));
        }
        #endregion

        /// <summary>
        /// 绑定省份
        /// </summary>
        private void province_bind()
        {
            // AppendDataBoundItems keeps any items the list already holds ahead of the bound
            // provinces. Values are provinceID, which Bind and Button1_Click match against
            // NativePlace.
            AreaService areaService = AreaService.Instance();
            string sql = "select provinceID,province from Area_province";
            System.Data.DataSet ds = areaService.GetDataSet(sql);
            ddlProvince.AppendDataBoundItems = true;
            ddlProvince.DataSource = ds;
            ddlProvince.DataValueField = "provinceID";
            ddlProvince.DataTextField = "province";
            ddlProvince.DataBind();
        }
        #endregion

        #region 事件

        /// <summary>
        /// Validates in a fixed order and stops at the first failure, alerting and focusing that
        /// field. Only when every check passes are values copied onto the teacher and saved.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            //浏览器中增删后的科目和区域
            lbCanTeachScience2.Items.Clear();
            // The chosen list boxes are rebuilt from the hidden fields before validation, because
            // both the required-count checks and the saved comma strings read the list boxes.
            foreach (string item in CanTeachScience.Value.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries))
            {
                lbCanTeachScience2.Items.Add(new ListItem(item, item));
            }
            lbCanTeachAddress2.Items.Clear();
            foreach (string item in CanTeachAddress.Value.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries))
            {
                lbCanTeachAddress2.Items.Add(new ListItem(item, item));
            }
            if (string.IsNullOrEmpty(tbRealName.Text.Trim()))
            {
                Jscript.Alert("真实用户名不能为空", this.Page);
                tbRealName.Focus();
                return;
            }
            if (string.IsNullOrEmpty(tbProfession.Text.Trim()))
            {
                Jscript.Alert("专业不能为空", this.Page);
                tbProfession.Focus();
                return;
            }
            // For these selects and drop-downs a value of "0" counts as not chosen, the same as an
            // empty value.
            if (string.IsNullOrEmpty(Birthday.Value) || Birthday.Value == "0")
            {
                Jscript.Alert("请选择出身年份", this.Page);
                Birthday.Focus();
                return;
            }
            if (string.IsNullOrEmpty(ddlEducationDegree.SelectedValue) || ddlEducationDegree.SelectedValue == "0")
            {
                Jscript.Alert("请选择目前学历", this.Page);
                ddlEducationDegree.Focus();
                return;
            }

            // The standing comes from the posted UserStandin field, not the database. Enum.Parse
            // accepts the numeric text and throws on an empty or unknown name.
            int tid = (int)((TeacherStanding)Enum.Parse(typeof(TeacherStanding), UserStandin.Value));
            // Standing 4 requires the free-text txtStanding. Every other standing requires a
            // ddlStanding choice.
            if (tid == 4)
            {
                if (string.IsNullOrEmpty(txtStanding.Text.Trim()))
                {
                    Jscript.Alert("目前学历不能为空", this.Page);
                    txtStanding.Focus();
                    return;
                }
            }
            else if (tid == 2)
            {
                if (string.IsNullOrEmpty(ddlStanding.SelectedValue) || ddlStanding.SelectedValue == "0")
                {
                    Jscript.Alert("请选择目前学历", this.Page);
                    ddlStanding.Focus();
                    return;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(ddlStanding.SelectedValue) || ddlStanding.SelectedValue == "0")
                {
                    Jscript.Alert("请选择目前学历", this.Page);
                    ddlStanding.Focus();
                    return;
                }
            }
            if (string.IsNullOrEmpty(ddlProvince.SelectedValue) || ddlProvince.SelectedValue == "0")
            {
                Jscript.Alert("请选择省份", this.Page);
                ddlProvince.Focus();
                return;
            }

            // The school check passes when either a list choice or AddSchool text is given.
            if (string.IsNullOrEmpty(ddlSchool.SelectedValue) || ddlSchool.SelectedValue == "0")
            {
                if (string.IsNullOrEmpty(this.AddSchool.Value))
                {
                    Jscript.Alert("请选择毕业/就读高校", this.Page);
                    ddlSchool.Focus();
                    return;
                }
            }
            // Only standing 2 requires professional title, last school, teaching age, teaching
            // subject and school type, each checked in turn below.
            if (tid == 2)
            {
                if (string.IsNullOrEmpty(ddlProfessionalTitle.SelectedValue) || ddlProfessionalTitle.SelectedValue == "0")
                {
                    Jscript.Alert("请选择职称等级", this.Page);
                    ddlProfessionalTitle.Focus();
                    return;
                }
                if (string.IsNullOrEmpty(txtLastServiceSchool.Text.Trim()))
                {
                    Jscript.Alert("(最后)任职学校不能为空", this.Page);
                    txtLastServiceSchool.Focus();
                    return;
                }
            }
            if (tid == 2)
            {
                if (string.IsNullOrEmpty(selTeachingAge.Value) || selTeachingAge.Value == "0")
                {
                    Jscript.Alert("请选择教龄", this.Page);
                    selTeachingAge.Focus();
                    return;
                }
            }
            if (tid == 2)
            {
                if (string.IsNullOrEmpty(selTeachScience.Value) || selTeachScience.Value == "0")
                {
                    Jscript.Alert("请选择任教学科", this.Page);
                    selTeachScience.Focus();
                    return;
                }
            }
            if (tid == 2)
            {
                if (string.IsNullOrEmpty(ddlTeachSchoolType.SelectedValue) || ddlTeachSchoolType.SelectedValue == "0")
                {
                    Jscript.Alert("请选择任职学校类别", this.Page);
                    ddlTeachSchoolType.Focus();
                    return;
                }
            }
            if (string.IsNullOrEmpty(tbLiveAddress.Text.Trim()))
            {
                Jscript.Alert("住所不能为空", this.Page);
                tbLiveAddress.Focus();
                return;
            }
            if (string.IsNullOrEmpty(tbPhoneNumber.Text.Trim()))
            {
                Jscript.Alert("手机不能为空", this.Page);
                tbPhoneNumber.Focus();
                return;
            }
            if (string.IsNullOrEmpty(tbTelePhoneNumber.Text.Trim()))
            {
                Jscript.Alert("电话不能为空", this.Page);
                tbTelePhoneNumber.Focus();
                return;
            }
            if (string.IsNullOrEmpty(tbEmail.Text.Trim()))
            {
                Jscript.Alert("E_mail不能为空", this.Page);
                tbEmail.Focus();
                return;
            }
            if (string.IsNullOrEmpty(tbAddress.Text.Trim()))
            {
                Jscript.Alert("通信地址不能为空", this.Page);
                tbAddress.Focus();
                return;
            }
            if (string.IsNullOrEmpty(tbPostcode.Text.Trim()))
            {
                Jscript.Alert("邮编不能为空", this.Page);
                tbPostcode.Focus();
                return;
            }
            // Counts the rebuilt list box, so an empty CanTeachScience hidden field fails here.
            if (lbCanTeachScience2.Items.Count < 1)
            {
                Jscript.Alert("可教授科目不能为空", this.Page);
                lbCanTeachScience.Focus();
                return;
            }
            // Certification, self description and resume are checked without Trim, so text made
            // only of spaces passes.
            if (string.IsNullOrEmpty(tbCertification.Text))
            {
                Jscript.Alert("所获证书不能为空", this.Page);
                tbCertification.Focus();
                return;
            }
            if (string.IsNullOrEmpty(tbOnselfDescription.Text))
            {
                Jscript.Alert("自我描述/特长展示不能为空", this.Page);
                tbOnselfDescription.Focus();
                return;
            }
            if (lbCanTeachAddress2.Items.Count < 1)
            {
                Jscript.Alert("可授课区域不能为空", this.Page);
                lbCanTeachAddress.Focus();
                return;
            }
            if (string.IsNullOrEmpty(tbTeachResume.Text))
            {
                Jscript.Alert("家教简历学员评价教学成果不能为空", this.Page);
                tbTeachResume.Focus();
                return;
            }

            TeacherService ts = TeacherService.Instance();
            // The teacher is reloaded by cookie user ID, so fields not assigned below keep their
            // stored values.
            Teacher tea = ts.GetModelByID(UserService.Instance().GetUserIDCookies());
            if (tea == null)
            {
                Jscript.Alert("获取不到当前用户", this.Page);
                return;
            }
            tea.RealName = tbRealName.Text.Trim();
            tea.Gender = rblG.SelectedValue == "1" ? true : false;
            tea.Profession = tbProfession.Text.Trim();
            // The chosen year option value is stored as an int.
            tea.Birthday = int.Parse(Birthday.Value);
            // ListControl.Text returns the selected value, here the degree name.
            tea.EducationDegree = ddlEducationDegree.Text.Trim();
            tea.IDCardNumber = tbIDCardNumber.Text.Trim();
            // Standing 4 stores the free text. Other standings store the drop-down value, a
            // StandingName.
            if (tid == 4)
            {
                //非在职人员目前学历
                tea.Standing = txtStanding.Text;
            }
            else
            {
                tea.Standing = ddlStanding.SelectedValue;
            }
            //更新籍贯
            tea.NativePlace = int.Parse(ddlProvince.SelectedValue);

            // School and AddSchool are both saved as given, and either may be empty.
            tea.School = ddlSchool.SelectedValue;
            tea.AddSchool = this.AddSchool.Value;
            // Teaching fields are written only for standing 2. For other standings, the stored
            // values stay as they were.
            if (tid == 2)
            {
                tea.ProfessionalTitle = ddlProfessionalTitle.SelectedValue;
                tea.LastServiceSchool = txtLastServiceSchool.Text;
                tea.TeachingAge = int.Parse(selTeachingAge.Value);
                tea.TeachScience = selTeachScience.Value;
                tea.TeachSchoolType = ddlTeachSchoolType.SelectedValue;

            }
            tea.LiveAddress = tbLiveAddress.Text;
            tea.PhoneNumber = tbPhoneNumber.Text;
            tea.TelePhoneNumber = tbTelePhoneNumber.Text;
            tea.QQNumber = tbQQNumber.Text;
            tea.Email = tbEmail.Text;
            tea.Address = tbAddress.Text;
            tea.Postcode = tbPostcode.Text;


            // Joins the item values with commas and trims the last comma. For example, values 3
            // and 7 give "3,7". The earlier count check guarantees at least one item here.
            if (lbCanTeachScience2.Items.Count > 0)
            {
                tea.CanTeachScience = string.Empty;
                for (int i = 0; i < lbCanTeachScience2.Items.Count; i++)
                {
                    tea.CanTeachScience += lbCanTeachScience2.Items[i].Value + ",";
                }
                tea.CanTeachScience = tea.CanTeachScience.TrimEnd(new char[] { ',' });
            }

            tea.OthersTeachScience = tbOthersTeachScience.Text;
            tea.Certification = tbCertification.Text;
            tea.OnselfDescription = tbOnselfDescription.Text;
            if (lbCanTeachAddress2.Items.Count > 0)
            {
                tea.CanTeachAddress = string.Empty;
                for (int i = 0; i < lbCanTeachAddress2.Items.Count; i++)
                {
                    tea.CanTeachAddress += lbCanTeachAddress2.Items[i].Value + ",";
                }
                tea.CanTeachAddress = tea.CanTeachAddress.TrimEnd(new char[] { ',' });
            }
            tea.CanTeachDetailsAddress = tbCanTeachDetailsAddress.Text;
            tea.TeachResume = tbTeachResume.Text;
            //教授类型
            tea.CanTeachType = string.Empty;
            // Every ticked checkbox value is appended with a comma, and the trailing comma is then
            // trimmed. With nothing ticked the result is an empty string, which Bind treats as no
            // types.
            for (int i = 0; i < cblCanTeachType.Items.Count; i++)
            {
                if (cblCanTeachType.Items[i].Selected)
                {
                    tea.CanTeachType += cblCanTeachType.Items[i].Value + ",";
                }
            }

            tea.CanTeachType = tea.CanTeachType.TrimEnd(new char[] { ',' });
            //要求
            tea.AskForMoney = tbAskForMoney.Text;

            // A failing Update shows its message and leaves the posted page as is. On success the
            // redirect reloads the page, so Bind runs again with the saved values.
            try
            {
                ts.Update(tea);
                Jscript.AlertAndRedirect("修改成功", "ResumeEdit.aspx");
            }
            catch (Exception ex)
            {
                Jscript.Alert(ex.Message.ToString(), this.Page);
            }
        }

        #endregion
    }
}
