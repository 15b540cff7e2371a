namespace Web.Controls
{
    public partial class Login
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputButton loginButton;
    }
}
