namespace Web.Member
{
    public partial class T_index
    {
        protected global::System.Web.UI.WebControls.Literal ltUserName;
        protected global::System.Web.UI.WebControls.Literal ltNewsMessagesCount;
        protected global::System.Web.UI.WebControls.Literal ltSNo;
        protected global::System.Web.UI.WebControls.Literal ltResumeSeeCount;
        protected global::System.Web.UI.WebControls.Literal ltLastLoginTime;
        protected global::System.Web.UI.WebControls.Literal ltLoginCount;
        protected global::System.Web.UI.WebControls.Literal ltSeccessApplicationCount;
        protected global::System.Web.UI.WebControls.Literal ltApplicationCount;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl AttestationDiv1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl AttestationDiv2;
        protected global::System.Web.UI.WebControls.Literal ltAttestationState;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink1;
    }
}
