/*
 * Edits one News record named by the numeric "id" query string, for admins with the 新闻公告管理 power.
 * On first load Bind fills the type list, keeps the id in ViewState and copies the record into the
 * form; a missing or non-numeric id, or a record that does not exist, shows an alert and sends the
 * user to News_Index.aspx. On submit, btnAdd_Click validates the form, loads the record again by
 * the ViewState id, overwrites its fields and saves it through PersistenceService.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Utility;
using MIROVIA.Enums;
using MIROVIA.Services;
using MIROVIA.AF.Persistence;
using DomainModel.Entities;
using MIROVIA.AF.Common;
public partial class Lanletia_News_Edit : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        
        AdminUtility.CheckAdmin();
        if (!SystemAdminService.CheckAdminPower(AdminPowerType.新闻公告管理))//如果没有系统管理员的权利就不让进
        {
            Response.Redirect("err.htm");
        }
        if (!this.Page.IsPostBack)
        {
            // Bind only runs when the id is present and made of digits; each failure path ends the
            // response after the alert script so no form is rendered.
            if (Request.QueryString["id"] != null)
            {

                string id = Utility.Utility.SqlIn(Request.QueryString["id"].ToString());
                if (Utility.Utility.IsNum(Request.QueryString["id"].ToString()))
                {
                    Bind(int.Parse(id));
                     
                }
                else
                {
                    Utility.Jscript.AlertAndRedirect("参数出错!", "News_Index.aspx");
                    Response.End();
                }
            }
            else
            {
                Utility.Jscript.AlertAndRedirect("参数出错!", "News_Index.aspx");
                Response.End();
            }
        }
    }

    /// <summary>
    /// 绑定修改的数据
    /// </summary>
    /// <param name="id"></param>
    protected void Bind(int id)
    {
        // The type list must be filled before the record is read, or setting SelectedValue below
        // would have no matching item.
        BindNewsType();
        PersistenceService pdao = PersistenceService.Instance();
        if (string.IsNullOrEmpty(id.ToString()))
        {
            Utility.Jscript.AlertAndRedirect("参数出错!", "News_Index.aspx");
            Response.End();

        }
        else
        {
            // The id is kept in ViewState because btnAdd_Click runs on a postback where the query
            // string is not read again.
            ViewState["id"] = id.ToString();
        }
        DomainModel.Entities.News news = new DomainModel.Entities.News();
        news = pdao.GetObject<DomainModel.Entities.News>(id);
        if (news != null)
        {
            this.txtTitle.Text = news.Title;
            // The stored Type is turned into its enum name, matching the list item values, which
            // BindNewsType also sets to enum names.
            this.ddlNewsType.SelectedValue = Enum.GetName(typeof(MIROVIA.Enums.NewsType),(MIROVIA.Enums.NewsType)Enum.Parse(typeof(MIROVIA.Enums.NewsType), news.Type.ToString()));
            this.txtNewsContent.Value = news.NewsContent.ToString();
            this.txtAuthor.Text = news.Author.ToString();
            this.txtEditor.Text = news.Editor.ToString();
            this.cbxBestFlag.Checked = news.BestFlag;
            // Any hit count of zero or less is shown as "0".
            this.txtHits.Text = news.Hits > 0 ? news.Hits.ToString() : "0";
            this.cbxIsChecked.Checked = news.IsChecked;
            this.chxIsDel.Checked = news.IsDel;
            this.inputAddtime.Value = news.AddTime.ToString();
            this.InputBestFlagTime.Value = news.BestFlagTime.ToString();          
        }
        else
        {
            Utility.Jscript.AlertAndRedirect("数据不存在或已经被删除!", "News_Index.aspx");
            Response.End();
        }
    }

    /// <summary>
    /// 新闻类型
    /// </summary>
    protected void BindNewsType()
    {
        // Each item's value is the enum name and its text is the display name from NewsTypeHelper,
        // so the submit handler can parse the value straight back into NewsType.
        foreach (string p in Enum.GetNames(typeof(MIROVIA.Enums.NewsType)))
        {
            ddlNewsType.Items.Add(new ListItem(MIROVIA.Enums.NewsTypeHelper.GetNesTypeName(p), p));
            
        }
    }

    protected void btnAdd_Click(object sender, EventArgs e)
    {


        // Checks run in order and stop at the first failure, which shows one alert and leaves the
        // record unsaved.
        if (string.IsNullOrEmpty( this.txtTitle.Text.Trim()))
        {
            Utility.Jscript.Alert("学校不能为空！");
            return;
        }
        // A selected value of "0" or an empty selection counts as no type chosen.
        if (this.ddlNewsType.SelectedValue == "0" || string.IsNullOrEmpty(this.ddlNewsType.SelectedValue))
        {
            Utility.Jscript.Alert("请选择新闻的类型！");
            return;
        }
        if (string.IsNullOrEmpty(this.txtNewsContent.Value) )
        {
            Utility.Jscript.Alert("新闻内容不能为空");
            return;
        }

        if (!Utility.Utility.IsNum(this.txtHits.Text.Trim()))
        {
            Utility.Jscript.Alert("点击数不是数字！");
            return;
        }
        // Date fields may be left empty; only a non-empty value has to parse as a date time.
        if (!string.IsNullOrEmpty(this.inputAddtime.Value) && Utility.Utility.IsDateTime(this.inputAddtime.Value) == false)
        {
            Utility.Jscript.Alert("添加时间，格式不对");
            return;
        }
        if (!string.IsNullOrEmpty(this.InputBestFlagTime.Value) && Utility.Utility.IsDateTime(this.InputBestFlagTime.Value) == false)
        {
            Utility.Jscript.Alert("推荐时间，格式不对");
            return;
        }
       
        PersistenceService pdao = PersistenceService.Instance();
        // The record is read again from the store, not from the form, so fields the form does not
        // show keep their stored values.
        DomainModel.Entities.News news = pdao.GetObject<DomainModel.Entities.News>(int.Parse(ViewState["id"].ToString()));
        news.Title = this.txtTitle.Text.Trim();
        news.Type = (MIROVIA.Enums.NewsType)Enum.Parse(typeof(MIROVIA.Enums.NewsType), this.ddlNewsType.SelectedValue);
        news.NewsContent = this.txtNewsContent.Value.Trim();
        news.Author = this.txtAuthor.Text.Trim();
        news.Editor = this.txtEditor.Text.Trim();
        news.Hits = int.Parse(this.txtHits.Text.Trim());
        news.BestFlag = this.cbxBestFlag.Checked;
        // An empty recommend time or add time is replaced with the current time when saving.
        news.BestFlagTime = this.InputBestFlagTime.Value.Trim()=="" ? DateTime.Now :  DateTime.Parse(this.InputBestFlagTime.Value.Trim());
        news.AddTime = this.inputAddtime.Value.Trim()=="" ? DateTime.Now : DateTime.Parse(this.inputAddtime.Value.Trim());
        news.IsChecked = this.cbxIsChecked.Checked;
        news.IsDel = this.chxIsDel.Checked;
        // After the update an alert sends the user back to News_Index.aspx and the response ends.
        PersistenceService.Instance().Update(news);
        Utility.Jscript.AlertAndRedirect("修改成功！", "News_Index.aspx");
        Response.End();
    }

    protected void btnCancel_Click(object sender, EventArgs e)
    {
        // Cancel leads to News_Add.aspx, not back to the list.
        Response.Redirect("News_Add.aspx");
        Response.End();
    }
}
