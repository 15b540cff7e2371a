/*
 * Serves the friend-link application page. Each load applies the SEO settings. The submit handler
 * validates the posted fields, saves a new link with IsNew set, then alerts and redirects back to
 * this page. Validation stops at the first failing field, so the user sees one alert at a time.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DomainModel.Entities;
using MIROVIA.Services;
using Utility;

namespace Web
{
    public partial class Friendlink : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            SEOService.Instance().SetSEO(this.Page);
        }

        protected void Submit1_ServerClick(object sender, EventArgs e)
        {
            // WebName, Url, userName, email and tel are required. Title and qqmsn are optional and
            // are stored as empty strings when absent.
            if (this.Request["WebName"] == null || string.IsNullOrEmpty(this.Request["WebName"].ToString()))
            {
                Jscript.Alert("网站名称 不能为空", this.Page);
                return;
            }
            if (this.Request["Url"] == null || string.IsNullOrEmpty(this.Request["Url"].ToString()))
            {
                Jscript.Alert("网站网址 不能为空", this.Page);
                return;
            }

            if (!this.Request["Url"].ToString().Trim().StartsWith("http://", StringComparison.OrdinalIgnoreCase))
            {
                Jscript.Alert("网站网址格式不对，请填写完整。如（http://www.gardania.com）！", this.Page);
                return;
            }
            if (this.Request["userName"] == null || string.IsNullOrEmpty(this.Request["userName"].ToString()))
            {
                Jscript.Alert("联系人 不能为空！", this.Page);
                return;
            }
            if (this.Request["email"] == null || string.IsNullOrEmpty(this.Request["email"].ToString()))
            {
                Jscript.Alert("E-mail 不能为空！", this.Page);
                return;
            }
            if (this.Request["tel"] == null || string.IsNullOrEmpty(this.Request["tel"].ToString()))
            {
                Jscript.Alert("电话 不能为空！", this.Page);
                return;
            }

            DomainModel.Entities.Friendlink f = new DomainModel.Entities.Friendlink();

            f.Email = this.Request["email"].ToString();
            f.WebName = this.Request["WebName"].ToString();
            // The URL is stored trimmed, matching the value that passed the prefix check. The
            // other fields are stored exactly as posted.
            f.URL = this.Request["Url"].ToString().Trim();
            f.UserName = this.Request["userName"].ToString();
            f.Tel = this.Request["tel"].ToString();
            f.Title = this.Request["title"] == null ? "" : this.Request["title"].ToString();
            f.QQMsn = this.Request["qqmsn"] == null ? "" : this.Request["qqmsn"].ToString();
            f.IsNew = true;
            FriendlinkService.Instance().Save(f);
            Jscript.AlertAndRedirect("您的申请已经提交成功！我们稍后会联系你。", "/Friendlink.aspx");
            // Ends the response right after the alert-and-redirect call, so no page markup follows
            // it.
            Response.End();
        }
    }
}
