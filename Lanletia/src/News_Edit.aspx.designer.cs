public partial class Lanletia_News_Edit
{
    protected global::System.Web.UI.HtmlControls.HtmlInputText InputBestFlagTime;
    protected global::System.Web.UI.WebControls.CheckBox cbxBestFlag;
    protected global::System.Web.UI.WebControls.CheckBox cbxIsChecked;
    protected global::System.Web.UI.WebControls.CheckBox chxIsDel;
    protected global::System.Web.UI.WebControls.DropDownList ddlNewsType;
    protected global::System.Web.UI.HtmlControls.HtmlInputText inputAddtime;
    protected global::System.Web.UI.WebControls.TextBox txtAuthor;
    protected global::System.Web.UI.WebControls.TextBox txtEditor;
    protected global::System.Web.UI.WebControls.TextBox txtHits;
    protected global::FredCK.FCKeditorV2.FCKeditor txtNewsContent;
    protected global::System.Web.UI.WebControls.TextBox txtTitle;
}
