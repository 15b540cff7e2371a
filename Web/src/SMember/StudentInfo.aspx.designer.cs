namespace Web.SMember
{
    public partial class StudentInfo
    {
        protected global::System.Web.UI.WebControls.Literal ltSarialNumber;
        protected global::System.Web.UI.WebControls.Literal ltUserName;
        protected global::System.Web.UI.WebControls.Literal ltRealName;
        protected global::System.Web.UI.WebControls.Literal ltGender;
        protected global::System.Web.UI.WebControls.Literal ltEmail;
        protected global::System.Web.UI.WebControls.Literal ltAddress;
        protected global::System.Web.UI.WebControls.Literal ltTelePhoneNumber;
        protected global::System.Web.UI.WebControls.Literal ltPhoneNumber;
        protected global::System.Web.UI.WebControls.Literal ltPostcode;
        protected global::System.Web.UI.WebControls.Literal ltQQNumber;
        protected global::System.Web.UI.WebControls.Literal ltStudentType;
        protected global::System.Web.UI.WebControls.Literal ltIsPublic;
        protected global::System.Web.UI.WebControls.Literal ltCreateDate;
    }
}
