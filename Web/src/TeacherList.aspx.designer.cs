namespace Web
{
    public partial class TeacherList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Web.Controls.Top top;
        protected global::Web.Controls.Head head;
        protected global::System.Web.UI.WebControls.LinkButton lbnUserStanding_0;
        protected global::System.Web.UI.WebControls.LinkButton lbnUserStanding_1;
        protected global::System.Web.UI.WebControls.LinkButton lbnUserStanding_2;
        protected global::System.Web.UI.WebControls.LinkButton lbnUserStanding_3;
        protected global::System.Web.UI.WebControls.LinkButton lbnUserStanding_4;
        protected global::System.Web.UI.WebControls.ImageButton ImgButtonWord;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonImg;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton_20;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton_40;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton_80;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
        protected global::System.Web.UI.WebControls.Label lblCurrentPage1;
        protected global::System.Web.UI.WebControls.Label lblPageInfo1;
        protected global::System.Web.UI.WebControls.ImageButton FontPage;
        protected global::System.Web.UI.WebControls.ImageButton NextPage;
        protected global::System.Web.UI.WebControls.Literal ltTeacherListTitle;
        protected global::System.Web.UI.WebControls.Literal RepeaterTeacherList;
        protected global::System.Web.UI.WebControls.Label lblTotalRecord;
        protected global::System.Web.UI.WebControls.Label lblPageInfo;
        protected global::System.Web.UI.WebControls.Label lblCurrentPage;
        protected global::System.Web.UI.WebControls.LinkButton lnkbtnFirstPage;
        protected global::System.Web.UI.WebControls.LinkButton lnkbtnUpPage;
        protected global::System.Web.UI.WebControls.LinkButton lnkbtnNextPage;
        protected global::System.Web.UI.WebControls.LinkButton lnkbtnLastPage;
        protected global::System.Web.UI.WebControls.TextBox txtJumpTo;
        protected global::System.Web.UI.WebControls.Button btnGo;
        protected global::Web.Controls.bottom Bottom;
    }
}
