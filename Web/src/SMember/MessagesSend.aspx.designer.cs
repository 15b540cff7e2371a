namespace Web.SMember
{
    public partial class MessagesSend
    {
        protected System.Web.UI.WebControls.Literal ltMessages;
        protected System.Web.UI.WebControls.Label lblTotalRecord;
        protected System.Web.UI.WebControls.Label lblPageInfo;
        protected System.Web.UI.WebControls.Label lblCurrentPage;
        protected System.Web.UI.WebControls.LinkButton lnkbtnFirstPage;
        protected System.Web.UI.WebControls.LinkButton lnkbtnUpPage;
        protected System.Web.UI.WebControls.LinkButton lnkbtnNextPage;
        protected System.Web.UI.WebControls.LinkButton lnkbtnLastPage;
        protected System.Web.UI.WebControls.TextBox txtJumpTo;
        protected System.Web.UI.WebControls.Button btnGo;
    }
}
