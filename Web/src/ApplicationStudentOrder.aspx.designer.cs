namespace Web
{
    public partial class ApplicationStudentOrder
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Literal ltOrderID;
        protected System.Web.UI.WebControls.Literal ltTSNo;
        protected System.Web.UI.WebControls.Literal ltUserName;
        protected System.Web.UI.HtmlControls.HtmlInputImage button;
    }
}
