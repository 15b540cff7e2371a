public partial class Lanletia_EducationDegree_Edit
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.TextBox txtEducationDegreeName;
    protected global::System.Web.UI.WebControls.TextBox txtColumns;
    protected global::System.Web.UI.WebControls.TextBox txtOrders;
    protected global::System.Web.UI.WebControls.Button btnAdd;
    protected global::System.Web.UI.WebControls.Button btnCancel;
}
