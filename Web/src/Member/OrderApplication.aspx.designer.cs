namespace Web.Member
{
    public partial class OrderApplication
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl li1;
        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl li2;
        protected global::System.Web.UI.WebControls.LinkButton LinkButton2;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl li3;
        protected global::System.Web.UI.WebControls.LinkButton LinkButton3;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl li4;
        protected global::System.Web.UI.WebControls.LinkButton LinkButton4;
        protected global::System.Web.UI.WebControls.Literal ltOrderApplication;
        protected global::System.Web.UI.WebControls.Label lblTotalRecord;
        protected global::System.Web.UI.WebControls.Label lblPageInfo;
        protected global::System.Web.UI.WebControls.Label lblCurrentPage;
        protected global::System.Web.UI.WebControls.LinkButton lnkbtnFirstPage;
        protected global::System.Web.UI.WebControls.LinkButton lnkbtnUpPage;
        protected global::System.Web.UI.WebControls.LinkButton lnkbtnNextPage;
        protected global::System.Web.UI.WebControls.LinkButton lnkbtnLastPage;
        protected global::System.Web.UI.WebControls.TextBox txtJumpTo;
        protected global::System.Web.UI.WebControls.Button btnGo;
    }
}
