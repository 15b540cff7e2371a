/*
 * Sidebar control that, on first load, fills two literals with the five latest items of two news
 * types, News and WenTi. Each item becomes a list entry linking to /News_{ID}.htm, with the title
 * shortened by LeftStr to 14. When the service returns null or an empty list, that literal keeps
 * its markup content.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DomainModel.Entities;
using System.Text;

namespace Web.Controls
{
    public partial class Right2 : System.Web.UI.UserControl
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                BindNewsRightList();
                BindWeiTiRightList();
            }
        }
        protected void BindNewsRightList()
        {
            IList ls =MIROVIA.Services.NewsService.Instance().GetNews(5,MIROVIA.Enums.NewsType.News);
            if (ls != null && ls.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                // The foreach casts every element to News, so a list holding another type throws
                // here.
                foreach (News n in ls)
                {
                    // The title attribute takes the third argument, an empty string, so every link
                    // has an empty title.
                    sb.AppendFormat("<li><a href=\"/News_{0}.htm\" title=\"{2}\">{1}</a></li>", n.ID, Utility.Utility.LeftStr(n.Title, 14),"");
                }
                ltNewsZhuYi.Text = sb.ToString();
                sb = null;
            }
        }
        protected void BindWeiTiRightList()
        {
            IList ls = MIROVIA.Services.NewsService.Instance().GetNews(5, MIROVIA.Enums.NewsType.WenTi);
            if (ls != null && ls.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                foreach (News n in ls)
                {
                    sb.AppendFormat("<li><a href=\"/News_{0}.htm\" title=\"{2}\">{1}</a></li>", n.ID, Utility.Utility.LeftStr(n.Title, 14), "");
                }
                ltAnWenTi.Text = sb.ToString();
                sb = null;
            }
        }
    }
}
