namespace Web
{
    public partial class TeacherDetail
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Web.Controls.Top top;
        protected global::Web.Controls.Head head;
        protected global::System.Web.UI.WebControls.Literal ltSarialNumber2;
        protected global::System.Web.UI.WebControls.Literal ltUserName;
        protected global::System.Web.UI.WebControls.Literal ltSeeCount;
        protected global::System.Web.UI.WebControls.Literal ltLastLoginTime;
        protected global::System.Web.UI.WebControls.Literal ltLoginCount;
        protected global::System.Web.UI.WebControls.Literal ltAttestationState;
        protected global::System.Web.UI.WebControls.Literal ltAttestationStateTime;
        protected global::System.Web.UI.HtmlControls.HtmlTable TeacherInfoShowDiv;
        protected global::System.Web.UI.WebControls.Literal ltSarialNumber;
        protected global::System.Web.UI.WebControls.Literal ltRealName;
        protected global::System.Web.UI.WebControls.Literal ltGender;
        protected global::System.Web.UI.WebControls.Literal ltTNativePlace;
        protected global::System.Web.UI.WebControls.Literal ltBirthday;
        protected global::System.Web.UI.WebControls.Literal ltTelePhoneNumber;
        protected global::System.Web.UI.WebControls.Literal ltTEducationDegree;
        protected global::System.Web.UI.WebControls.Literal ltPhoneNumber;
        protected global::System.Web.UI.WebControls.Literal ltTSchool;
        protected global::System.Web.UI.WebControls.Literal ltQQNumber;
        protected global::System.Web.UI.WebControls.Literal ltTProfession;
        protected global::System.Web.UI.WebControls.Literal ltTStanding;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TeacherShowDiv_1;
        protected global::System.Web.UI.WebControls.Literal ltTLastServiceSchool;
        protected global::System.Web.UI.WebControls.Literal ltTTeachScience;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TeacherShowDiv_2;
        protected global::System.Web.UI.WebControls.Literal ltTTeachingAge;
        protected global::System.Web.UI.WebControls.Literal ltTProfessionalTitle;
        protected global::System.Web.UI.WebControls.Literal ltTWorkAddress;
        protected global::System.Web.UI.WebControls.Literal ltTLiveAddress;
        protected global::System.Web.UI.HtmlControls.HtmlTable OthersInfoShow;
        protected global::System.Web.UI.WebControls.Literal ltTCanTeachScience;
        protected global::System.Web.UI.WebControls.Literal ltTCertification;
        protected global::System.Web.UI.WebControls.Literal ltTOnselfDescription;
        protected global::System.Web.UI.WebControls.Literal ltTCanTeachAddress;
        protected global::System.Web.UI.WebControls.Literal ltTCanTeachDetailsAddress;
        protected global::System.Web.UI.WebControls.Literal ltTTeachResume;
        protected global::System.Web.UI.WebControls.Literal ltTCanTeachType;
        protected global::System.Web.UI.WebControls.Literal ltTAskForMoney;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink1;
        protected global::Web.Controls.Right2 Right;
        protected global::Web.Controls.bottom Bottom;
    }
}
