namespace Web.SMember
{
    public partial class StudentMember
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Web.Controls.Top top;
        protected Web.Controls.Head head;
        protected System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder1;
        protected Web.Controls.bottom Bottom;
    }
}
