namespace Web.Member
{
    public partial class T_Resume
    {
        protected global::System.Web.UI.WebControls.Literal ltPhotoSubmitState;
        protected global::System.Web.UI.WebControls.Literal ltUserName;
        protected global::System.Web.UI.WebControls.Literal ltSNo;
        protected global::System.Web.UI.WebControls.Literal ltSNo2;
        protected global::System.Web.UI.WebControls.Literal ltRealName;
        protected global::System.Web.UI.WebControls.Literal ltG;
        protected global::System.Web.UI.WebControls.Literal ltProfession;
        protected global::System.Web.UI.WebControls.Literal ltbirthday;
        protected global::System.Web.UI.WebControls.Literal ltEducationDegree;
        protected global::System.Web.UI.WebControls.Literal ltIDCardNumber;
        protected global::System.Web.UI.WebControls.Literal ltStanding;
        protected global::System.Web.UI.WebControls.Literal ltNativePlace;
        protected global::System.Web.UI.WebControls.Literal ltSchool;
        protected global::System.Web.UI.WebControls.Literal ltProfessionalTitle;
        protected global::System.Web.UI.WebControls.Literal ltLastServiceSchool;
        protected global::System.Web.UI.WebControls.Literal ltTeachingAge;
        protected global::System.Web.UI.WebControls.Literal ltTeachScience;
        protected global::System.Web.UI.WebControls.Literal ltTeachSchoolType;
        protected global::System.Web.UI.WebControls.Literal ltLiveAddress;
        protected global::System.Web.UI.WebControls.Literal ltPhoneNumber;
        protected global::System.Web.UI.WebControls.Literal ltTelePhoneNumber;
        protected global::System.Web.UI.WebControls.Literal ltQQNumber;
        protected global::System.Web.UI.WebControls.Literal ltEmail;
        protected global::System.Web.UI.WebControls.Literal ltAddress;
        protected global::System.Web.UI.WebControls.Literal ltCanTeachScience;
        protected global::System.Web.UI.WebControls.Literal ltOthersTeachScience;
        protected global::System.Web.UI.WebControls.Literal ltCertification;
        protected global::System.Web.UI.WebControls.Literal ltOnselfDescription;
        protected global::System.Web.UI.WebControls.Literal ltCanTeachAddress;
        protected global::System.Web.UI.WebControls.Literal ltCanTeachDetailsAddress;
        protected global::System.Web.UI.WebControls.Literal ltTeachResume;
        protected global::System.Web.UI.WebControls.Literal ltCanTeachType;
        protected global::System.Web.UI.WebControls.Literal ltAskForMoney;
        protected global::System.Web.UI.WebControls.Literal ltResumeStatus;
    }
}
