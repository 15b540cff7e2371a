public partial class Lanletia_SystemAdmin_Add
{
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.TextBox txtUserName;
    protected global::System.Web.UI.WebControls.TextBox txtTruePwd1;
    protected global::System.Web.UI.WebControls.TextBox txtTruePwd;
    protected global::System.Web.UI.WebControls.DropDownList ddlTypeID;
    protected global::System.Web.UI.WebControls.TextBox txtRank;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtAddtime;
    protected global::System.Web.UI.WebControls.TextBox txtRegIP;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtLastLoginTime;
    protected global::System.Web.UI.WebControls.CheckBoxList chklsPower;
    protected global::System.Web.UI.WebControls.Button btnAdd;
    protected global::System.Web.UI.WebControls.Button btnCancel;
}
