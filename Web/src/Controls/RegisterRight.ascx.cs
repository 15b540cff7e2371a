/*
 * Fills two link lists on the first page load. It calls NewsService.GetNews with 7 and
 * NewsType.News for ltNews1, and with 4 and NewsType.Notice for ltNews3. Each returned item
 * becomes an li anchor to /News_{ID}.htm.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MIROVIA.Services;
using DomainModel.Entities;
using MIROVIA.Enums;
using Utility;

namespace Web.Controls
{
    public class RegisterRight : System.Web.UI.UserControl
    {
        protected Literal ltNews1;
        protected Literal ltNews3;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                BindRegisterRigth();
            }
        }

        #region Public
        protected void BindRegisterRigth()
        {
            System.Collections.IList list = null;
            System.Text.StringBuilder newsLinks = null;

            list = NewsService.Instance().GetNews(7, NewsType.News);
            // A null or empty result leaves the literal untouched, so it keeps whatever text it
            // already had.
            if (list != null && list.Count > 0)
            {
                newsLinks = new System.Text.StringBuilder();
                foreach (News item in list)
                {
                    // Slot {1} is the title cut by LeftStr with 11. Slot {2}, the title attribute,
                    // is always the empty string.
                    newsLinks.AppendFormat(@"<li><a href=""/News_{0}.htm"" title=""{2}"">{1}</a></li>", item.ID, Utility.Utility.LeftStr(item.Title, 11), string.Empty);
                }
                ltNews1.Text = newsLinks.ToString();
            }

            list = NewsService.Instance().GetNews(4, NewsType.Notice);
            if (list != null && list.Count > 0)
            {
                newsLinks = new System.Text.StringBuilder();
                foreach (News item in list)
                {
                    newsLinks.AppendFormat(@"<li><a href=""/News_{0}.htm"" title=""{2}"">{1}</a></li>", item.ID, Utility.Utility.LeftStr(item.Title, 11), string.Empty);
                }
                ltNews3.Text = newsLinks.ToString();
            }
        }
        #endregion
    }
}
