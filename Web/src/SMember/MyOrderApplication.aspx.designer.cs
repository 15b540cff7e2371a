namespace Web.SMember
{
    public partial class MyOrderApplication
    {
        protected global::System.Web.UI.WebControls.Literal ltOrderID;
        protected global::System.Web.UI.WebControls.Literal ltContent;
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
