/*
 * Creates or edits one SEO record made of page URL, title, keywords and description. On the first
 * request, an ID query value sets ViewState IsEdit to true, stores the ID and pre-fills the boxes
 * through Bind; without an ID, IsEdit is set to false. On postback, btnAdd_Click reads that flag.
 * In edit mode it updates the stored record and reloads this page for the same ID. Otherwise it
 * saves a new SEO and returns to the index page.
 */
using System;
using Utility;
using MIROVIA.Services;
using DomainModel.Entities;

namespace Lanletia
{
    public partial class Seo_Page_Edit : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox txtPageUrl;
        protected System.Web.UI.WebControls.TextBox txtTitle;
        protected System.Web.UI.WebControls.TextBox txtKeyWords;
        protected System.Web.UI.WebControls.TextBox txtDescription;
        protected System.Web.UI.WebControls.Button btnAdd;

        protected void Page_Load(object sender, EventArgs e)
        {
            AdminUtility.CheckAdmin();
            if (!SystemAdminService.CheckAdminPower(MIROVIA.Enums.AdminPowerType.SEO管理))
            {
                Response.Redirect("err.htm");
            }
            if (!Page.IsPostBack)
            {
                if (Request.QueryString["ID"] != null && !string.IsNullOrEmpty(Request.QueryString["ID"].ToString()))
                {
                    ViewState["IsEdit"] = true;
                    ViewState["ID"] = Request.QueryString["ID"].ToString();
                    Bind();
                }
                else
                {
                    ViewState["IsEdit"] = false;
                }
            }
        }
        /// <summary>
        /// Expects the ViewState ID to hold an integer string, since Convert.ToInt32 parses it.
        /// </summary>
        private void Bind()
        {
            int ID = Convert.ToInt32(ViewState["ID"].ToString());
            SEO ui = SEOService.Instance().GetDetail(ID);
            if (ui != null)
            {
                txtPageUrl.Text = ui.PageUrl.ToString();
                txtTitle.Text = ui.Title.ToString();
                txtKeyWords.Text = ui.KeyWords.ToString();
                txtDescription.Text = ui.Description.ToString();
                ui = null;
            }
            else
            {
                // A missing record gives an alert and sends the browser back one history step.
                Jscript.Alert("数据不存在！");
                Jscript.GoHistory(-1);
            }
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            // A null flag means Page_Load's first-request branch never set it, which is treated as
            // a system error.
            if (ViewState["IsEdit"] != null)
            {
                if (bool.Parse(ViewState["IsEdit"].ToString()))
                {
                    int id = Convert.ToInt32(ViewState["ID"].ToString());
                    SEO ui = SEOService.Instance().GetDetail(id);
                    if (ui != null)
                    {
                        // Every field is trimmed and saved as typed; none is required.
                        ui.PageUrl = txtPageUrl.Text.Trim();
                        ui.Title = txtTitle.Text.Trim();
                        ui.KeyWords = txtKeyWords.Text.Trim();
                        ui.Description = txtDescription.Text.Trim();
                        SEOService.Instance().Save(ui);
                        ui = null;
                        // Reloads in edit mode for the same ID, so the form shows what was saved.
                        Jscript.AlertAndRedirect("修改成功！", "Seo_Page_Edit.aspx?ID=" + id.ToString());
                    }
                    else
                    {
                        Jscript.Alert("数据不存在！");
                        Jscript.GoHistory(-1);
                    }

                }
                else
                {
                    // No ID is set on the new entity before it goes to the same Save call used for
                    // edits.
                    SEO ui = new SEO();
                    ui.PageUrl = txtPageUrl.Text.Trim();
                    ui.Title = txtTitle.Text.Trim();
                    ui.KeyWords = txtKeyWords.Text.Trim();
                    ui.Description = txtDescription.Text.Trim();
                    SEOService.Instance().Save(ui);
                    ui = null;
                    Jscript.AlertAndRedirect("添加成功！", "Seo_Page_Index.aspx");
                }
            }
            else
            {
                Jscript.AlertAndRedirect("系统异常！", "Seo_Page_Index.aspx");
            }
        }
    }
}
