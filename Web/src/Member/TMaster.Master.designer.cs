namespace Web.Member
{
    public partial class Member
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Web.Controls.Top top;
        protected Web.Controls.Head head;
        protected System.Web.UI.WebControls.HyperLink HyperLink1;
        protected System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder1;
        protected Web.Controls.bottom Bottom;
    }
}
