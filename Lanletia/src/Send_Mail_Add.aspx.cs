/*
 * Admin form for creating a SendMail record by hand. The first load puts the current server time
 * in the create-time box and 1970-1-1 in the read-date box. On add, required fields and date
 * formats are checked one at a time, stopping at the first failure with an alert. The entity is
 * then built from the boxes, saved through SendMailService, and the browser goes to the mail
 * index.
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
using MIROVIA.Enums;

public class Lanletia_Send_Mail_Add : System.Web.UI.Page
{
    protected HtmlForm form1;
    protected TextBox txtCreateTime;
    protected TextBox txtReciveTeacherSarialNumber;
    protected TextBox txtUserName;
    protected RadioButtonList rbtGender;
    protected TextBox txtUserEmail;
    protected TextBox txtTel;
    protected TextBox txtPhone;
    protected TextBox txtAddress;
    protected TextBox txtMessage;
    protected CheckBox cbxIsRead;
    protected TextBox txtReadDate;
    protected CheckBox chxIsDel;
    protected Button btnAdd;
    protected Button btnCancel;

    protected void Page_Load(object sender, EventArgs e)
    {
        AdminUtility.CheckAdmin();
        if (!this.Page.IsPostBack)
        {
            txtCreateTime.Text = DateTime.Now.ToString();

            // The same 1970-1-1 value is what an emptied read-date box is saved as.
            txtReadDate.Text = "1970-1-1";
        }
    }
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        // Each check returns after its alert, so only the first problem is reported per click.
        if (string.IsNullOrEmpty(txtCreateTime.Text))
        {
            Utility.Jscript.Alert("创建时间不能为空");
            return;
        }
        if (!Utility.Utility.IsDateTime(txtCreateTime.Text))
        {
            Utility.Jscript.Alert("创建时间格式不对");
            return;
        }
        if (string.IsNullOrEmpty(txtUserName.Text))
        {
            Utility.Jscript.Alert("用户名不能为空");
            return;
        }
        if (string.IsNullOrEmpty(txtReciveTeacherSarialNumber.Text))
        {
            Utility.Jscript.Alert("接收教员的序列号 不能为空");
            return;
        }
        if (string.IsNullOrEmpty(rbtGender.SelectedValue))
        {
            Utility.Jscript.Alert("性别 不能为空");
            return;
        }
        if (string.IsNullOrEmpty(txtUserEmail.Text))
        {
            Utility.Jscript.Alert("txtUserEmail 不能为空");
            return;
        }
        if (string.IsNullOrEmpty(txtAddress.Text))
        {
            Utility.Jscript.Alert("txtAddress 不能为空");
            return;
        }

        // The read date is optional; only a non-empty value has to parse.
        if (!string.IsNullOrEmpty(txtReadDate.Text))
        {
            if (!Utility.Utility.IsDateTime(txtReadDate.Text))
            {
                Utility.Jscript.Alert("阅读时间格式不对");
                return;
            }
        }


        SendMail info = new SendMail();
        SendMailService service = SendMailService.Instance();
        info.ReciveTeacherSarialNumber = txtReciveTeacherSarialNumber.Text;
        // DateTime.Parse runs only after IsDateTime accepted the same text above.
        info.CreateDate = DateTime.Parse(txtCreateTime.Text);
        info.UserName = txtUserName.Text;
        info.UserEmail = txtUserEmail.Text;
        info.Gender = rbtGender.SelectedValue;
        // Phone, Tel and Message are not checked and may be saved empty.
        info.Phone = txtPhone.Text;
        info.Tel = txtTel.Text;
        info.Address = txtAddress.Text;
        info.Message = txtMessage.Text;
        info.IsRead = cbxIsRead.Checked;
        // An emptied read-date box is saved as 1 January 1970, matching the default the first load
        // writes.
        info.ReadDate = string.IsNullOrEmpty(txtReadDate.Text) ? new DateTime(1970, 1, 1) : DateTime.Parse(txtReadDate.Text);
        info.IsDel = chxIsDel.Checked;

        try
        {
            // A failing save propagates out of the handler, so no success alert is shown.
            service.Save(info);
        }
        catch (Exception ex)
        {
            throw ex;
        }

        Utility.Jscript.AlertAndRedirect("添加成功！", "Send_Mail_Index.aspx");
        Response.End();
    }

    protected void btnCancel_Click(object sender, EventArgs e)
    {
        // Cancel reloads the form, which refills the default times.
        Response.Redirect("Send_Mail_Add.aspx");
        Response.End();
    }
}
