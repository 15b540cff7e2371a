namespace Lanletia
{
    public partial class Friendlink_Add
    {
        protected global::System.Web.UI.WebControls.CheckBox cbxIsNes;
        protected global::System.Web.UI.WebControls.CheckBox chxIsDel;
        protected global::System.Web.UI.WebControls.TextBox txtQQMsn;
        protected global::System.Web.UI.WebControls.TextBox txtRank;
        protected global::System.Web.UI.WebControls.TextBox txtTel;
        protected global::System.Web.UI.WebControls.TextBox txtTitle;
        protected global::System.Web.UI.WebControls.TextBox txtURL;
        protected global::System.Web.UI.WebControls.TextBox txtUserName;
        protected global::System.Web.UI.WebControls.TextBox txtWebName;
    }
}
