namespace Web.SMember
{
    public partial class index
    {
        protected global::System.Web.UI.WebControls.Literal ltUserName;
        protected global::System.Web.UI.WebControls.Literal ltNewsMessagesCount;
        protected global::System.Web.UI.WebControls.Literal ltSNo;
        protected global::System.Web.UI.WebControls.Literal ltLastLoginTime;
        protected global::System.Web.UI.WebControls.Literal ltLoginCount;
        protected global::System.Web.UI.WebControls.Literal ltResumeIsOK;
    }
}
