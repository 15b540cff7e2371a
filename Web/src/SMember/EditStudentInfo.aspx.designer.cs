namespace Web.SMember
{
    public partial class EditStudentInfo
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputText RealName;
        protected global::System.Web.UI.WebControls.RadioButton Gender1;
        protected global::System.Web.UI.WebControls.RadioButton Gender2;
        protected global::System.Web.UI.HtmlControls.HtmlInputText Email;
        protected global::System.Web.UI.HtmlControls.HtmlInputText Address;
        protected global::System.Web.UI.HtmlControls.HtmlInputText TelePhoneNumber;
        protected global::System.Web.UI.HtmlControls.HtmlInputText PhoneNumber;
        protected global::System.Web.UI.HtmlControls.HtmlInputText Postcode;
        protected global::System.Web.UI.HtmlControls.HtmlInputText QQNumber;
        protected global::System.Web.UI.WebControls.RadioButtonList rbStudentType;
        protected global::System.Web.UI.WebControls.CheckBox cbIsPublic;
        protected global::System.Web.UI.HtmlControls.HtmlInputButton Button1;
    }
}
