namespace Web.Member
{

    public partial class Photo
    {
        protected global::System.Web.UI.HtmlControls.HtmlTableRow UpImg;
        protected global::System.Web.UI.HtmlControls.HtmlInputFile photofile;
        protected global::System.Web.UI.HtmlControls.HtmlInputSubmit Submit1;
        protected global::System.Web.UI.WebControls.Literal ltTeacherPhotoStateName;
    }
}
