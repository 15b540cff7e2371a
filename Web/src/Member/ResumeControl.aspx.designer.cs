namespace Web.Member
{
    public partial class ResumeControl
    {
        protected System.Web.UI.WebControls.RadioButtonList rblResumeStatus;
        protected System.Web.UI.WebControls.Button Button1;
    }
}
