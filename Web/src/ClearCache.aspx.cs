/*
 * Empties the shared data cache via DataCache.Instance().RemoveALL when the request's Pwd value
 * (query string, form or cookie) equals one fixed string, then writes a short confirmation;
 * otherwise loading the page does nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MIROVIA.AF.Cache;

namespace Web
{
    public partial class ClearCache : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request["Pwd"] != null && !string.IsNullOrEmpty(Request["Pwd"].ToString()) && Request["Pwd"].ToString() == "CLEAR_CACHE_PASSWORD")
            {
                DataCache.Instance().RemoveALL();
                Response.Write("清空缓存！");
            }
        }
    }
}
