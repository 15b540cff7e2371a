namespace Web.SMember
{
    public partial class CommitOrders
    {
        protected global::System.Web.UI.WebControls.Literal ltUserName;
        protected global::System.Web.UI.HtmlControls.HtmlInputText Tel;
        protected global::System.Web.UI.HtmlControls.HtmlSelect Grade;
        protected global::System.Web.UI.HtmlControls.HtmlInputText Science;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea Others;
        protected global::System.Web.UI.HtmlControls.HtmlInputText Price;
        protected global::System.Web.UI.HtmlControls.HtmlInputText Address;
        protected global::System.Web.UI.WebControls.RadioButtonList rblistIsPublic;
        protected global::System.Web.UI.HtmlControls.HtmlInputSubmit Submit1;
    }
}
