public partial class Lanletia_CanTeachScience_Edit
{
    protected global::System.Web.UI.WebControls.CheckBox chxIsDel;
    protected global::System.Web.UI.WebControls.DropDownList ddlCanTeachScienceTypeID;
    protected global::System.Web.UI.WebControls.TextBox txtCanTeachScienceName;
    protected global::System.Web.UI.WebControls.TextBox txtOrders;
}
