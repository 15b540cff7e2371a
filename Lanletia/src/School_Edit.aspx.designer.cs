public partial class Lanletia_School_Edit
{
    protected global::System.Web.UI.WebControls.CheckBox chxIsDel;
    protected global::System.Web.UI.WebControls.DropDownList ddlCity;
    protected global::System.Web.UI.WebControls.DropDownList ddlProvince;
    protected global::System.Web.UI.WebControls.TextBox txtColumns;
    protected global::System.Web.UI.WebControls.TextBox txtOrders;
    protected global::System.Web.UI.WebControls.TextBox txtSchoolName;
}
