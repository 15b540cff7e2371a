public partial class Lanletia_CanTeachScience_Del
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
