namespace Web
{

    public partial class Register2
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Web.Controls.Top top;
        protected global::Web.Controls.Head head;
        protected global::System.Web.UI.HtmlControls.HtmlInputText UserName;
        protected global::System.Web.UI.HtmlControls.HtmlInputPassword LoginPassword;
        protected global::System.Web.UI.HtmlControls.HtmlInputPassword LoginPassword2;
        protected global::System.Web.UI.WebControls.RadioButtonList rbnUserStanding;
        protected global::System.Web.UI.HtmlControls.HtmlInputImage submitbtnR2;
        protected global::Web.Controls.RegisterRight RegRight;
        protected global::Web.Controls.bottom Bottom;
    }
}
