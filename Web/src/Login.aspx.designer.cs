namespace Web
{

    public partial class Login
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton UserType_1;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton UserType_2;
        protected global::System.Web.UI.HtmlControls.HtmlInputText UserName;
        protected global::System.Web.UI.HtmlControls.HtmlInputPassword UserPassword;
        protected global::System.Web.UI.HtmlControls.HtmlInputSubmit Button1;
        protected global::System.Web.UI.HtmlControls.HtmlInputButton Button2;
    }
}
