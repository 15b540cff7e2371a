/*
 * Lets the current teacher view and change their resume status. First load lists every
 * ResumeStatus name as a radio option and selects the stored one. The button reloads the teacher
 * by the user ID from the cookie, parses the chosen name back into the enum, saves it and
 * redirects to this page.
 */
using System;
using MIROVIA.Services;
using MIROVIA.Enums;
using DomainModel.Entities;
using Utility;
namespace Web.Member
{
    public partial class ResumeControl : System.Web.UI.Page
    {
        protected string _Title = ConfigData.Title;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                TeacherService service = TeacherService.Instance();
                Teacher model = service.GetModelByID(UserService.Instance().GetUserIDCookies());

                // Text and value are both the enum name, which is what lets Enum.Parse in
                // Button1_Click turn the selection back into a value.
                string[] statusNames = Enum.GetNames(typeof(ResumeStatus));
                foreach (string statusName in statusNames)
                {
                    rblResumeStatus.Items.Add(new System.Web.UI.WebControls.ListItem(statusName, statusName));
                }
                if (model != null) rblResumeStatus.SelectedValue = model.ResumeStatus.ToString();
             }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            TeacherService service = TeacherService.Instance();
            // The record is fetched again on click rather than kept from first load, so the update
            // starts from its stored fields.
            Teacher model = service.GetModelByID(UserService.Instance().GetUserIDCookies());
            if (model == null) 
            {
                Jscript.Alert("获取不到当前用户",this.Page);
                return;
            }
            model.ResumeStatus = (ResumeStatus)Enum.Parse(typeof(ResumeStatus), this.rblResumeStatus.SelectedValue);
            try
            {
                service.Update(model);
                Jscript.AlertAndRedirect("修改成功", "ResumeControl.aspx");
            }
            catch (Exception ex)
            {
                Jscript.Alert(ex.Message.ToString(),this.Page);
            }
        }
    }
}
