/*
 * Shows the logged-in student's own profile as read-only text: on first load Bind gets the current
 * user from StudentService and copies its fields into the page literals. A missing user is alerted
 * and sent to the site root; any exception shows its message and redirects to the login address
 * built from the current URL.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DomainModel.Entities;
using MIROVIA.Enums;
using MIROVIA.Services;
using Utility;
using HT.DNTRequest;

namespace Web.SMember
{
    public partial class StudentInfo : System.Web.UI.Page
    {
        protected string _Title = ConfigData.Title;
        protected string photoStr = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // Postbacks keep the literal values from view state, so the lookup runs only on
                // the first request.
                Bind();
            }
        }

        private void Bind()
        {
            Student model = null;
            try
            {
                model = StudentService.Instance().GetCurrentUser();
                if (model == null)
                {
                    // Returning here keeps the field copying below from dereferencing a null
                    // model.
                    Jscript.AlertAndRedirect("用户未登录或长时间未操作，请重新登录!", ("/Default.aspx"));
                    return;
                }
                ltAddress.Text = model.Address;
                ltCreateDate.Text = model.CreateDate.ToString();
                ltEmail.Text = model.Email;
                // True shows 男 (male), false shows 女 (female); IsPublic maps the same way to 公开 or
                // 不公开.
                ltGender.Text = model.Gender ? "男" : "女";
                ltIsPublic.Text = model.IsPublic ? "公开" : "不公开";
                ltPhoneNumber.Text = model.PhoneNumber;
                ltPostcode.Text = model.Postcode;
                ltQQNumber.Text = model.QQNumber;
                ltRealName.Text = model.RealName;
                ltSarialNumber.Text = model.SarialNumber;
                ltStudentType.Text = StudentTypeHelpe.GetStudentTypeCHName(model.StudentType.ToString());
                ltTelePhoneNumber.Text = model.TelePhoneNumber;
                ltUserName.Text = model.UserName;
            }
            catch (Exception ex)
            { Jscript.AlertAndRedirect(ex.Message, UserService.Instance().GetGoToLoginUrl(Request.Url.ToString())); }
            finally
            {
                model = null;
            }
        }


    }
}
