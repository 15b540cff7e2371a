namespace Web
{

    public partial class Register3
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Web.Controls.Top top;
        protected global::Web.Controls.Head head;
        protected global::System.Web.UI.HtmlControls.HtmlInputText RealName;
        protected global::System.Web.UI.WebControls.RadioButtonList RbnGender;
        protected global::System.Web.UI.HtmlControls.HtmlSelect Birthday;
        protected global::System.Web.UI.HtmlControls.HtmlInputText Profession;
        protected global::System.Web.UI.WebControls.DropDownList ddlEducationDegree;
        protected global::System.Web.UI.HtmlControls.HtmlInputText IDCardNumber;
        protected global::System.Web.UI.WebControls.DropDownList ddlProvince;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden UserStandin;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl standing1;
        protected global::System.Web.UI.WebControls.DropDownList ddlStanding;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl standing2;
        protected global::System.Web.UI.WebControls.TextBox txtStanding;
        protected global::System.Web.UI.WebControls.DropDownList ddlSchool;
        protected global::System.Web.UI.HtmlControls.HtmlInputText AddSchool;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl teacherSee;
        protected global::System.Web.UI.WebControls.DropDownList ddlProfessionalTitle;
        protected global::System.Web.UI.WebControls.TextBox txtLastServiceSchool;
        protected global::System.Web.UI.HtmlControls.HtmlSelect selTeachingAge;
        protected global::System.Web.UI.HtmlControls.HtmlSelect selTeachScience;
        protected global::System.Web.UI.WebControls.DropDownList ddlTeachSchoolType;
        protected global::System.Web.UI.HtmlControls.HtmlInputText LiveAddress;
        protected global::System.Web.UI.HtmlControls.HtmlInputText PhoneNumber;
        protected global::System.Web.UI.HtmlControls.HtmlInputText TelePhoneNumber;
        protected global::System.Web.UI.HtmlControls.HtmlInputText QQNumber;
        protected global::System.Web.UI.HtmlControls.HtmlInputText Email;
        protected global::System.Web.UI.HtmlControls.HtmlInputText Address;
        protected global::System.Web.UI.HtmlControls.HtmlInputText Postcode;
        protected global::System.Web.UI.WebControls.ImageButton R3Submit;
        protected global::Web.Controls.RegisterRight RegRight;
        protected global::Web.Controls.bottom Bottom;
    }
}
