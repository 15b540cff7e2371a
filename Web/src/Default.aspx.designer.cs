namespace Web
{
    public partial class _Default
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Web.Controls.Top top;
        protected global::Web.Controls.Head head;
        protected global::Web.Controls.Login login;
        protected global::Web.Controls.TeacherInfo TeacherInfo;
        protected global::Web.Controls.ScrollImg ScrollImg;
        protected global::Web.Controls.Main Main;
        protected global::Web.Controls.FriendlinkControls FL;
        protected global::Web.Controls.bottom Bottom;
    }
}
