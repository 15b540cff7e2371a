namespace Web.Controls
{
    public partial class Head
    {
        protected global::System.Web.UI.WebControls.Literal ltArea;
        protected global::System.Web.UI.WebControls.Literal ltScroll;
        protected global::System.Web.UI.HtmlControls.HtmlInputButton imageField1;
        protected global::System.Web.UI.HtmlControls.HtmlInputImage Image2;
    }
}
