public partial class Lanletia_CanTeachAddress_Edit
{
    protected global::System.Web.UI.WebControls.CheckBox chxIsDel;
    protected global::System.Web.UI.WebControls.DropDownList ddlCity;
    protected global::System.Web.UI.WebControls.DropDownList ddlProvince;
    protected global::System.Web.UI.WebControls.TextBox txtCanTeachAddressName;
    protected global::System.Web.UI.WebControls.TextBox txtColumns;
    protected global::System.Web.UI.WebControls.TextBox txtOrders;
}
