public partial class Lanletia_School_Index
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.DropDownList ddlProvince;
    protected global::System.Web.UI.WebControls.DropDownList ddlCity;
    protected global::System.Web.UI.WebControls.Button Button1;
    protected global::System.Web.UI.WebControls.DataList DL_School_List;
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
