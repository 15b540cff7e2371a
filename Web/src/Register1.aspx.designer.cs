namespace Web
{
    public partial class Regitser1
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Web.Controls.Top top;
        protected global::Web.Controls.Head head;
        protected global::Web.Controls.RegisterRight RegRight;
        protected global::Web.Controls.bottom Bottom;
    }
}
