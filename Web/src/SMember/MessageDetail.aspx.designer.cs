namespace Web.SMember
{
    public partial class MessageDetail
    {
        protected global::System.Web.UI.WebControls.Literal ltSubject;
        protected global::System.Web.UI.WebControls.Literal ltSender;
        protected global::System.Web.UI.WebControls.Literal ltBody;
        protected global::System.Web.UI.HtmlControls.HtmlInputSubmit Submit1;
        protected global::System.Web.UI.HtmlControls.HtmlInputSubmit Submit2;
    }
}
