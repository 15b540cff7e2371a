namespace Web.SMember
{
    public partial class UpdatePWD
    {
        protected global::System.Web.UI.WebControls.TextBox tbOldPwd;
        protected global::System.Web.UI.WebControls.TextBox tbNewPwd;
        protected global::System.Web.UI.WebControls.TextBox tbNewPwd2;
        protected global::System.Web.UI.HtmlControls.HtmlInputSubmit Submit1;
    }
}
