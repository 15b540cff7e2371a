namespace Web.Member
{
    public partial class Attestation
    {
        protected global::System.Web.UI.WebControls.DropDownList ddlIDCardType;
        protected global::System.Web.UI.WebControls.TextBox IDCardNumber;
        protected global::System.Web.UI.WebControls.TextBox tbRealName;
        protected global::System.Web.UI.HtmlControls.HtmlInputFile photofile;
        protected global::System.Web.UI.WebControls.TextBox tbPhoto;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow DivAttestationState;
        protected global::System.Web.UI.WebControls.Literal ltAttestationState;
        protected global::System.Web.UI.HtmlControls.HtmlInputSubmit Submit1;
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
