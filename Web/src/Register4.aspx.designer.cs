namespace Web
{
    public partial class Register4
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Web.Controls.Top top;
        protected global::Web.Controls.Head head;
        protected global::System.Web.UI.WebControls.ListBox lbCanTeachScience;
        protected global::System.Web.UI.WebControls.ListBox lbCanTeachScience2;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden CanTeachScience;
        protected global::System.Web.UI.HtmlControls.HtmlInputText OthersTeachScience;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea Certification;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea OnselfDescription;
        protected global::System.Web.UI.WebControls.ListBox lbCanTeachAddress;
        protected global::System.Web.UI.WebControls.ListBox lbCanTeachAddress2;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden CanTeachAddress;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea CanTeachDetailsAddress;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea TeachResume;
        protected global::System.Web.UI.WebControls.CheckBoxList cblCanTeachType;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea AskForMoney;
        protected global::System.Web.UI.WebControls.RadioButtonList rblResumeStatus;
        protected global::System.Web.UI.WebControls.DropDownList ddlWhereFrom;
        protected global::System.Web.UI.WebControls.ImageButton R4Submit;
        protected global::Web.Controls.RegisterRight RegRight;
        protected global::Web.Controls.bottom Bottom;
    }
}
