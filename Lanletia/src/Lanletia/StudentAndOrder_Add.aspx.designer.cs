namespace Lanletia
{
    public partial class StudentAndOrder_Add
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlInputText UserName;
        protected global::System.Web.UI.HtmlControls.HtmlInputText RealName;
        protected global::System.Web.UI.HtmlControls.HtmlInputText Email;
        protected global::System.Web.UI.HtmlControls.HtmlInputText Address;
        protected global::System.Web.UI.HtmlControls.HtmlInputText TelePhoneNumber;
        protected global::System.Web.UI.HtmlControls.HtmlInputText PhoneNumber;
        protected global::System.Web.UI.HtmlControls.HtmlInputText Postcode;
        protected global::System.Web.UI.WebControls.RadioButtonList Gender;
        protected global::System.Web.UI.HtmlControls.HtmlInputText QQNumber;
        protected global::System.Web.UI.WebControls.RadioButtonList rbStudentType;
        protected global::System.Web.UI.WebControls.CheckBox cbIsPublic;
        protected global::System.Web.UI.WebControls.TextBox txtCreateTime;
        protected global::System.Web.UI.WebControls.DropDownList ddlProvince;
        protected global::System.Web.UI.WebControls.DropDownList ddlCity;
        protected global::System.Web.UI.WebControls.DropDownList ddlGrade;
        protected global::System.Web.UI.WebControls.TextBox txtTel;
        protected global::System.Web.UI.WebControls.TextBox txtScience;
        protected global::System.Web.UI.WebControls.TextBox txtAddress;
        protected global::System.Web.UI.WebControls.TextBox txtOthers;
        protected global::System.Web.UI.WebControls.TextBox txtPrice;
        protected global::System.Web.UI.WebControls.CheckBox cbxIsReal;
        protected global::System.Web.UI.WebControls.DropDownList ddlOrderState;
        protected global::System.Web.UI.WebControls.TextBox txtCloseDate;
        protected global::System.Web.UI.WebControls.CheckBox chxIsDel;
        protected global::System.Web.UI.WebControls.Button btnAdd;
        protected global::System.Web.UI.WebControls.Button btnCancel;
    }
}
