public partial class Lanletia_Send_Mail_Index
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.DataList DL_Send_Mail_List;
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
