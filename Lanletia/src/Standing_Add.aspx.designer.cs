public partial class Lanletia_Standing_Add
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.TextBox txtStandingName;
    protected global::System.Web.UI.WebControls.DropDownList ddlUserStanding;
    protected global::System.Web.UI.WebControls.TextBox txtOrders;
    protected global::System.Web.UI.WebControls.CheckBox chxIsDel;
    protected global::System.Web.UI.WebControls.Button btnAdd;
    protected global::System.Web.UI.WebControls.Button btnCancel;
}
