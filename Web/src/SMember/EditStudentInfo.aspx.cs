/*
 * Lets a logged-in student edit their profile. The first load fills the student-type list and then
 * copies the current student's fields into the form. The button handler checks the required
 * fields, copies the form back onto a freshly loaded student, saves it and redirects to this page.
 * Both steps do nothing when no current student is found.
 */
using System;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DomainModel.Entities;
using MIROVIA.Enums;
using MIROVIA.Services;
using Utility;

namespace Web.SMember
{
    public partial class EditStudentInfo : System.Web.UI.Page
    {
        protected string _Title = ConfigData.Title;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // The type list is filled before Bind, so that the selected value Bind sets can
                // match one of its items.
                StudentService.Instance().BindList(rbStudentType);
                Bind();
            }
        }
        /// <summary>
        /// 绑定数据
        /// </summary>
        protected void Bind()
        {
            DomainModel.Entities.Student std = StudentService.Instance().GetCurrentUser();
            if (std == null) return;
            // A Gender value of true checks Gender1 and false checks Gender2. Saving maps it back
            // the same way.
            if (std.Gender)
            {
                Gender1.Checked = true;
            }
            else
            {
                Gender2.Checked = true;
            }
            RealName.Value = std.RealName;
            Email.Value = std.Email;
            Address.Value = std.Address;
            TelePhoneNumber.Value = std.TelePhoneNumber;
            PhoneNumber.Value = std.PhoneNumber;
            Postcode.Value = std.Postcode;
            QQNumber.Value = std.QQNumber;
            rbStudentType.SelectedValue = std.StudentType.ToString();
            // The public checkbox is always shown checked, and saving always sets IsPublic to true
            // whatever its state.
            cbIsPublic.Checked = true;
            std = null;
        }
        protected void Button1_ServerClick(object sender, System.EventArgs e)
        {
            // Only the real name and email are required. Each failure alerts, focuses the field
            // and returns before any student is loaded or saved.
            if (string.IsNullOrEmpty(RealName.Value))
            {
                Jscript.Alert("真实姓名不能为空！", this.Page);
                RealName.Focus();
                return;
            }
            
            if (string.IsNullOrEmpty(Email.Value))
            {
                Jscript.Alert("邮箱不能为空！", this.Page);
                Email.Focus();
                return;
            }
            var studentService = StudentService.Instance();
            // The student is reloaded at postback time instead of being kept from the first load,
            // so the changes apply to whoever is current when the form is submitted.
            DomainModel.Entities.Student std = studentService.GetCurrentUser();
            if (std == null) return;
            std.Address = string.IsNullOrEmpty(Address.Value) ? "" : Address.Value;
            std.Email = string.IsNullOrEmpty(Email.Value) ? "" : Email.Value;
            std.Gender = Gender1.Checked ? true : false;
            // IsDel is cleared on every save.
            std.IsDel = false;
            std.IsPublic = true;
            std.PhoneNumber = PhoneNumber.Value;
            std.Postcode = Postcode.Value;
            std.QQNumber = QQNumber.Value;
            std.RealName = RealName.Value;
            // Parses the selected value back to StudentType. It is the same text Bind wrote from
            // StudentType.ToString().
            std.StudentType = (StudentType)(Enum.Parse(typeof(StudentType), rbStudentType.SelectedValue));
            std.TelePhoneNumber = TelePhoneNumber.Value;
            StudentService.Instance().Save(std);
            Jscript.AlertAndRedirect("修改成功！", "EditStudentInfo.aspx");
            // Ends the response so nothing else is rendered after the alert and redirect.
            Response.End();
        }
    }
}
