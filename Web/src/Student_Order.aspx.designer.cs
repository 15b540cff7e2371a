namespace Web
{
    public partial class Student_Order
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Web.Controls.Top top;
        protected global::Web.Controls.Head head;
        protected global::System.Web.UI.HtmlControls.HtmlInputSubmit Submit1;
        protected global::Web.Controls.bottom Bottom;
    }
}
