/*
 * Admin page that shows and edits one SendMail record selected by id. On first load, the
 * query-string id must be present and non-empty. It is passed through Utility.Utility.SqlIn, and
 * Bind loads the record and fills the form. Bind keeps the id in ViewState, so the Save and Cancel
 * postbacks act on the same record. Save validates the fields with alerts, reloads the record,
 * copies the form onto it, saves it through SendMailService, and redirects to the message list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DomainModel.Entities;
using MIROVIA.Services;
using MIROVIA.AF.Common;
using Utility;
using MIROVIA.Enums;

public partial class Lanletia_Send_Mail_Edit : System.Web.UI.Page
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.WebControls.TextBox txtCreateTime;
    protected System.Web.UI.WebControls.TextBox txtReciveTeacherSarialNumber;
    protected System.Web.UI.WebControls.TextBox txtUserName;
    protected System.Web.UI.WebControls.RadioButtonList rbtGender;
    protected System.Web.UI.WebControls.TextBox txtUserEmail;
    protected System.Web.UI.WebControls.TextBox txtTel;
    protected System.Web.UI.WebControls.TextBox txtPhone;
    protected System.Web.UI.WebControls.TextBox txtAddress;
    protected System.Web.UI.WebControls.TextBox txtMessage;
    protected System.Web.UI.WebControls.CheckBox cbxIsRead;
    protected System.Web.UI.WebControls.TextBox txtReadDate;
    protected System.Web.UI.WebControls.CheckBox chxIsDel;
    protected System.Web.UI.WebControls.Button btnAdd;
    protected System.Web.UI.WebControls.Button btnCancel;

    /// <summary>
    /// One service instance per page object, shared by Bind and btnAdd_Click.
    /// </summary>
    private SendMailService s_SendMail =SendMailService.Instance();    
    protected void Page_Load(object sender, EventArgs e)
    {
        AdminUtility.CheckAdmin();
        if (!this.Page.IsPostBack)
        {
            // A missing id and an empty id are told apart only by the number in the alert ("1"
            // against "2"); both send the user back to the list.
            if (Request.QueryString["id"] != null)
            {
                if (!String.IsNullOrEmpty(Request.QueryString["id"].ToString()))
                {
                    Bind(Utility.Utility.SqlIn(Request.QueryString["id"].ToString()));
                }
                else
                {
                    Utility.Jscript.AlertAndRedirect("参数出错1!", "Send_Mail_Index.aspx");
                    Response.End();
                    return;
                }
            }
            else
            {
                Utility.Jscript.AlertAndRedirect("参数出错2!", "Send_Mail_Index.aspx");
                Response.End();
                return;
            }
        }
    }


    private void Bind(string id)
    {
        // The third guard, for an id that arrives empty at Bind.
        if (String.IsNullOrEmpty(id.ToString()))
        {
            Utility.Jscript.AlertAndRedirect("参数出错3!", "Send_Mail_Index.aspx");
            Response.End();
            return;
        }
        // The id is stored before the lookup, and btnAdd_Click and btnCancel_Click read it back
        // from ViewState on their postbacks.
        this.ViewState["id"] = id.ToString();
        SendMail model = s_SendMail.GetSendMail(id);
        if (model == null)
        {
            Utility.Jscript.AlertAndRedirect("信息不存在或已经被删除!", "Send_Mail_Index.aspx");
            Response.End();
            return;
        }
        
        this.txtReciveTeacherSarialNumber.Text = model.ReciveTeacherSarialNumber;
        // Both dates are shown with DateTime.ToString under the current culture, and btnAdd_Click
        // parses them back with DateTime.Parse under that same culture.
        this.txtCreateTime.Text = model.CreateDate.ToString();
        this.txtUserName.Text = model.UserName;
        this.txtUserEmail.Text =model.UserEmail;
        // model.Gender has to equal one of rbtGender's item values, because ASP.NET throws when
        // SelectedValue names an item that does not exist.
        this.rbtGender.SelectedValue = model.Gender;
        this.txtPhone.Text = model.Phone;
        this.txtTel.Text = model.Tel;
        this.txtAddress.Text =model.Address;
        this.txtMessage.Text = model.Message;
        this.cbxIsRead.Checked = model.IsRead;
        // A stored "no read date" value of 1 Jan 1970 is shown here as that date, not as an empty
        // box.
        this.txtReadDate.Text =model.ReadDate.ToString();
        this.chxIsDel.Checked = model.IsDel;
    }

    protected void btnAdd_Click(object sender, EventArgs e)
    {
        // Failed checks only alert and return, so the page re-renders with the typed values still
        // in place; Phone, Tel and Message are optional.
        if (String.IsNullOrEmpty(txtCreateTime.Text))
        { Utility.Jscript.Alert("创建时间不能为空"); return; }
        if (!Utility.Utility.IsDateTime(txtCreateTime.Text))
        { Utility.Jscript.Alert("创建时间格式不对"); return; }
        if (String.IsNullOrEmpty(txtUserName.Text))
        { Utility.Jscript.Alert("用户名不能为空"); return; }
        if (String.IsNullOrEmpty(txtReciveTeacherSarialNumber.Text))
        { Utility.Jscript.Alert("接收教员的序列号 不能为空"); return; }
        if (String.IsNullOrEmpty(rbtGender.SelectedValue))
        { Utility.Jscript.Alert("性别 不能为空"); return; }
        if (String.IsNullOrEmpty(txtUserEmail.Text))
        { Utility.Jscript.Alert("txtUserEmail 不能为空"); return; }
        if (String.IsNullOrEmpty(txtAddress.Text))
        { Utility.Jscript.Alert("txtAddress 不能为空"); return; }
        // The read date is optional, but when it is filled in it must parse as a date.
        if (!String.IsNullOrEmpty(txtReadDate.Text))
        {if (!Utility.Utility.IsDateTime(txtReadDate.Text))
          { Utility.Jscript.Alert("阅读时间格式不对"); return; }
        }
        // The stored record is reloaded and overwritten field by field, so any property that is
        // not on this form keeps its saved value.
        SendMail model = s_SendMail.GetSendMail(this.ViewState["id"].ToString());
        model.ReciveTeacherSarialNumber = this.txtReciveTeacherSarialNumber.Text;
        model.CreateDate = DateTime.Parse(this.txtCreateTime.Text);
        model.UserName = this.txtUserName.Text;
        model.UserEmail = this.txtUserEmail.Text;
        model.Gender = this.rbtGender.SelectedValue;
        model.Phone = this.txtPhone.Text;
        model.Tel = this.txtTel.Text;
        model.Address = this.txtAddress.Text;
        model.Message = this.txtMessage.Text;
        model.IsRead = this.cbxIsRead.Checked;
        // An empty read date is stored as 1 Jan 1970; for example, a blank box saves 1970-01-01
        // 00:00:00.
        model.ReadDate = String.IsNullOrEmpty(this.txtReadDate.Text) ? new DateTime(1970, 1, 1) : DateTime.Parse(this.txtReadDate.Text);
        model.IsDel = this.chxIsDel.Checked;
        try
        {
            // A failing Save surfaces as an exception, so the success alert below is reached only
            // after Save returns.
            s_SendMail.Save(model);
        }
        catch (Exception ee)
        { throw ee; }
        Utility.Jscript.AlertAndRedirect("修改成功！", "Send_Mail_Index.aspx");
        Response.End();
    }
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        // Cancel reloads the same record from storage, which discards unsaved edits.
        Response.Redirect("Send_Mail_Edit.aspx?id=" + this.ViewState["id"].ToString());
        Response.End();
    }
}
