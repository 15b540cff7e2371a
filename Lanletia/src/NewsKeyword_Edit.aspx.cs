/*
 * Admin page that both adds and edits a news keyword with its link URL. The id request value
 * decides the mode. When an id is present, the first load fills the boxes from NewsKeywordService
 * and saving updates that record. Without an id, saving creates a new keyword. Both paths end at
 * the keyword index page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DomainModel.Entities;
using MIROVIA.Services;
using Utility;
using MIROVIA.Enums;

public class Lanletia_NewsKeyword_Edit : System.Web.UI.Page
{
    protected HtmlForm form1;
    protected TextBox txtKeyword;
    protected TextBox txtLinkUrl;
    protected Button btnAdd;
    protected Button btnCancel;

    protected void Page_Load(object sender, EventArgs e)
    {
        AdminUtility.CheckAdmin();

        //验证权限
        if (!SystemAdminService.CheckAdminPower(AdminPowerType.新闻关键字管理))
        {
            Response.Redirect("err.htm");
        }
        if (!this.Page.IsPostBack)
        {
            if ((Request["flag"] != null && Request["flag"].ToString() == "edit") || (Request["id"] != null))
            {
                Bind(int.Parse(Request["id"].ToString()));
            }
        }
    }

    private void Bind(int id)
    {
        NewsKeyword info = NewsKeywordService.Instance().GetDetail(id);
        if (info == null)
        {
            // An unknown id leaves both boxes empty, so the page looks like the add form.
            return;
        }
        txtLinkUrl.Text = info.LinkUrl;
        txtKeyword.Text = info.Keyword;
        info = null;
    }

    protected void btnAdd_Click(object sender, EventArgs e)
    {
        // Only null or empty counts as missing here; whitespace passes this check and is trimmed
        // to empty before saving.
        if (string.IsNullOrEmpty(txtKeyword.Text))
        {
            Jscript.Alert("请填写关键字！", this.Page);
            return;
        }
        if (string.IsNullOrEmpty(txtLinkUrl.Text))
        {
            Jscript.Alert("请填写关键字链接！", this.Page);
            txtLinkUrl.Focus();
            return;
        }
        // The id is read from the request on every postback, so edit mode depends on it staying in
        // the URL.
        if (Request["id"] != null)
        {
            //修改
            NewsKeyword keyword = NewsKeywordService.Instance().GetDetail(int.Parse(Request["id"]));
            keyword.Keyword = txtKeyword.Text.Trim();
            keyword.LinkUrl = txtLinkUrl.Text.Trim();
            NewsKeywordService.Instance().Save(keyword);
            keyword = null;
            Jscript.AlertAndRedirect("修改成功", "NewsKeyword_Index.aspx");
            return;
        }
        NewsKeyword info = new NewsKeyword();
        info.Keyword = txtKeyword.Text.Trim();
        info.LinkUrl = txtLinkUrl.Text.Trim();
        NewsKeywordService.Instance().Save(info);
        info = null;
        Jscript.AlertAndRedirect("添加成功", "NewsKeyword_Index.aspx");
    }
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        // Cancel reloads the same URL, so in edit mode the boxes are refilled from the stored
        // record.
        Response.Redirect(Request.Url.ToString());
    }
}
