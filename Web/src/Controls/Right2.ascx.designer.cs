namespace Web.Controls
{
    public partial class Right2
    {
        protected System.Web.UI.WebControls.Literal ltAnWenTi;
        protected System.Web.UI.WebControls.Literal ltNewsZhuYi;
    }
}
