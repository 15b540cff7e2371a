public partial class Lanletia_Promotion_Edit
{
    protected global::System.Web.UI.WebControls.TextBox txtNotes;
    protected global::System.Web.UI.WebControls.TextBox txtPV;
    protected global::System.Web.UI.WebControls.TextBox txtPromotionUrl;
}
