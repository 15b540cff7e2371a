/*
 * Lets an administrator create one news item. Page_Load checks the admin login and the news
 * permission, and on the first request only it fills the type list from the NewsType enum.
 * btnAdd_Click checks the fields in a fixed order and stops at the first failure with an alert.
 * When all checks pass, it copies the form into a new News entity, saves it through
 * PersistenceService, and then shows a message and moves to News_Index.aspx. Cancel reloads this
 * page as a fresh request, which gives an empty form.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Utility;
using FredCK.FCKeditorV2;
using DomainModel.Entities;
using MIROVIA.AF.Persistence;
using MIROVIA.Services;
using MIROVIA.Enums;

public partial class Lanletia_News_Add : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        AdminUtility.CheckAdmin();
        // The permission check runs on every request, postbacks included. A user without the news
        // permission is sent to err.htm.
        if (!SystemAdminService.CheckAdminPower(AdminPowerType.新闻公告管理))
        {
            Response.Redirect("err.htm");
        }
        if (!this.Page.IsPostBack)
        {

            BindNewsType();

        }
    }

    /// <summary>
    /// 加载新闻类型
    /// </summary>
    protected void BindNewsType()
    {
        // Each enum name is the item value that Enum.Parse reads back in btnAdd_Click, while
        // NewsTypeHelper supplies the text shown. The items are added only on the first request,
        // so on postbacks they come from view state.
        foreach (string item in Enum.GetNames(typeof(NewsType)))
        {
            ddlNewsType.Items.Add(new ListItem(NewsTypeHelper.GetNesTypeName(item), item));
        }
    }
    /// <summary>
    /// 提交
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty(this.txtTitle.Text.Trim()))
        {
            Jscript.Alert("学校不能为空！");
            return;
        }
        // An empty value or "0" counts as no type chosen. This must run before the Enum.Parse
        // below, which throws on an empty string.
        if (ddlNewsType.SelectedValue == "0" || string.IsNullOrEmpty(ddlNewsType.SelectedValue))
        {
            Jscript.Alert("请选择新闻的类型！");
            return;
        }
        if (string.IsNullOrEmpty(this.txtNewsContent.Value))
        {
            Jscript.Alert("新闻内容不能为空");
            return;
        }
        // int.Parse for Hits further down relies on this IsNum check having passed.
        if (!Utility.Utility.IsNum(this.txtHits.Text.Trim()))
        {
            Jscript.Alert("点击数不是数字！");
            return;
        }
        // Both date fields are optional. An empty field passes here and is later replaced with
        // DateTime.Now.
        if (!string.IsNullOrEmpty(this.inputAddtime.Value) && !Utility.Utility.IsDateTime(this.inputAddtime.Value))
        {
            Jscript.Alert("添加时间，格式不对");
            return;
        }
        if (!string.IsNullOrEmpty(this.InputBestFlagTime.Value) && !Utility.Utility.IsDateTime(this.InputBestFlagTime.Value))
        {
            Jscript.Alert("推荐时间，格式不对");
            return;
        }
        News neModel = new News();
        neModel.Title = this.txtTitle.Text.Trim();
        neModel.Type = (NewsType)Enum.Parse(typeof(NewsType), ddlNewsType.SelectedValue);
        neModel.NewsContent = this.txtNewsContent.Value.Trim();
        neModel.Author = this.txtAuthor.Text.Trim();
        neModel.Editor = this.txtEditor.Text.Trim();
        neModel.Hits = int.Parse(this.txtHits.Text.Trim());
        neModel.BestFlag = this.cbxBestFlag.Checked;
        // A blank field gives the current time. For example, "" becomes DateTime.Now, and any
        // other text is parsed as a date that the checks above have already allowed.
        neModel.BestFlagTime =this.InputBestFlagTime.Value.Trim()==""?DateTime.Now:DateTime.Parse(this.InputBestFlagTime.Value.Trim());
        neModel.AddTime = this.inputAddtime.Value.Trim()==""?DateTime.Now:DateTime.Parse(this.inputAddtime.Value.Trim());
        neModel.IsChecked = this.cbxIsChecked.Checked;
        neModel.IsDel = this.chxIsDel.Checked;
        // The save happens before the redirect. Response.End then stops the rest of the page from
        // running after the alert-and-redirect script is written.
        PersistenceService.Instance().Save(neModel);
        Jscript.AlertAndRedirect("添加成功！", "News_Index.aspx");
        Response.End();
    }
    /// <summary>
    /// 取消
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        // Redirecting to this same page starts a new GET, so IsPostBack is false and every control
        // starts empty.
        Response.Redirect("News_Add.aspx");
        Response.End();
    }
}
