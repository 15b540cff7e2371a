namespace Lanletia
{

    public partial class Message_Edit
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtSubject;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.Literal ltSender;
        protected global::System.Web.UI.WebControls.Literal ltReceiver;
        protected global::System.Web.UI.WebControls.TextBox txtBody;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.DropDownList ddlState;
        protected global::System.Web.UI.WebControls.TextBox txtCreateDate;
        protected global::System.Web.UI.WebControls.TextBox txtLastModified;
        protected global::System.Web.UI.WebControls.CheckBox chxIsDel;
        protected global::System.Web.UI.WebControls.CheckBox chxIsSystem;
        protected global::System.Web.UI.WebControls.Button btnAdd;
        protected global::System.Web.UI.WebControls.Button btnCancel;
    }
}
