public partial class Lanletia_Standing_Edit
{
    protected global::System.Web.UI.WebControls.CheckBox chxIsDel;
    protected global::System.Web.UI.WebControls.DropDownList ddlUserStanding;
    protected global::System.Web.UI.WebControls.TextBox txtOrders;
    protected global::System.Web.UI.WebControls.TextBox txtStandingName;
}
