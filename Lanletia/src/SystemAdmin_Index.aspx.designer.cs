public partial class Lanletia_SystemAdmin_Index
{
    protected global::System.Web.UI.WebControls.DataList DL_SystemAdmin_List;
    protected global::System.Web.UI.WebControls.Label lblCurrentPage;
    protected global::System.Web.UI.WebControls.Label lblPageInfo;
    protected global::System.Web.UI.WebControls.Label lblTotalRecord;
    protected global::System.Web.UI.WebControls.LinkButton lnkbtnFirstPage;
    protected global::System.Web.UI.WebControls.LinkButton lnkbtnLastPage;
    protected global::System.Web.UI.WebControls.LinkButton lnkbtnNextPage;
    protected global::System.Web.UI.WebControls.LinkButton lnkbtnUpPage;
    protected global::System.Web.UI.WebControls.TextBox txtJumpTo;
    protected global::System.Web.UI.WebControls.TextBox txtSystemAdminName;
}
