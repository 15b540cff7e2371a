/*
 * Renders the friend-link strip on the first load. Every non-null link from the service becomes an
 * anchor that opens in a new window and is followed by a "|" separator, and the combined HTML goes
 * into one literal.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DomainModel.Entities;
using MIROVIA.Services;

namespace Web.Controls
{
    public partial class FriendlinkControls : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                Bind();
            }
        }

        private void Bind()
        {
            var builder = new System.Text.StringBuilder();
            var list = FriendlinkService.Instance().GetAllList();
            // A null or empty list leaves the literal set to an empty string.
            if (list != null && list.Count > 0)
            {
                foreach (DomainModel.Entities.Friendlink friendlink in list)
                {
                    if (friendlink != null)
                    {
                        builder.AppendFormat("<a href=\"{0}\" target=\"_blank\">{1}</a>|",
                                             IsWebUrl(friendlink.URL) ? HttpUtility.HtmlEncode(friendlink.URL) : "#",
                                             HttpUtility.HtmlEncode(friendlink.WebName));
                    }

                }
            }
            ltFriendlink.Text = builder.ToString();
        }

        /// <summary>
        /// The prefix check ignores case, and a null URL gives false.
        /// </summary>
        private static bool IsWebUrl(string url)
        {
            return url != null &&
                   (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) ||
                    url.StartsWith("https://", StringComparison.OrdinalIgnoreCase));
        }
    }
}
