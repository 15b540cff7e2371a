namespace Web.Controls
{
    public partial class FriendlinkControls
    {
        protected global::System.Web.UI.WebControls.Literal ltFriendlink;
    }
}
