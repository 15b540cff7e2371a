namespace Web.Member
{
    public partial class UpdatePWd
    {
        protected global::System.Web.UI.WebControls.TextBox tbOldPwd;
        protected global::System.Web.UI.WebControls.TextBox tbNewPwd;
        protected global::System.Web.UI.WebControls.TextBox tbNewPwd2;
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
