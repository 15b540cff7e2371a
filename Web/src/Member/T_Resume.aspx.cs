/*
 * Shows the signed-in teacher's resume read-only. On first load Bind fetches the teacher through
 * TeacherService and copies each profile field into a Literal, also setting photoStr for the photo
 * in the markup. Postbacks skip Bind, so the literals keep the values restored from the earlier
 * render.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MIROVIA.Services;
using Utility;
using DomainModel.Entities;

namespace Web.Member
{
    public partial class T_Resume : System.Web.UI.Page
    {
        protected string _Title = ConfigData.Title;
        /// <summary>
        /// Protected so the .aspx markup can read it; only Bind sets it, using either the stored
        /// photo path or a default image.
        /// </summary>
        protected string photoStr = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                Bind();
            }
        }
        void Bind()
        {
            try
            {
                Teacher model = TeacherService.Instance().CheckAndGetTeacherUser();
                // A null or empty Photo selects the placeholder image and the not-uploaded status
                // text.
                if (!string.IsNullOrEmpty(model.Photo))
                {
                    photoStr = model.Photo;
                    ltPhotoSubmitState.Text = "已上传";
                }
                else
                {
                    photoStr = "../images/user_poto.jpg";
                    ltPhotoSubmitState.Text = "未上传";
                }
                ltUserName.Text = model.UserName;
                ltSNo.Text = model.SarialNumber;
                ltSNo2.Text = model.SarialNumber;
                ltRealName.Text = model.RealName;
                // A true Gender shows the first character and false the second.
                ltG.Text = (model.Gender) ? "男" : "女";
                ltbirthday.Text = model.Birthday.ToString();
                ltProfession.Text = model.Profession.ToString();
                ltEducationDegree.Text = model.EducationDegree.ToString();
                // Each ToString here throws if its field is null, and the exception lands in the
                // catch below rather than leaving a blank literal.
                ltIDCardNumber.Text = model.IDCardNumber.ToString();
                ltStanding.Text = model.Standing.ToString();
                ltNativePlace.Text = model.NativePlace.ToString();
                // When School's text is empty, AddSchool is shown instead.
                ltSchool.Text = (string.IsNullOrEmpty(model.School.ToString())) ? model.AddSchool.ToString() : model.School.ToString();
                ltProfessionalTitle.Text = model.ProfessionalTitle.ToString();
                ltTeachingAge.Text = model.TeachingAge.ToString();
                ltTeachScience.Text = model.TeachScience.ToString();
                ltLastServiceSchool.Text = model.LastServiceSchool.ToString();
                ltTeachSchoolType.Text = model.TeachSchoolType.ToString();
                ltLiveAddress.Text = model.LiveAddress.ToString();
                ltPhoneNumber.Text = model.PhoneNumber.ToString();
                ltTelePhoneNumber.Text = model.TelePhoneNumber.ToString();
                ltQQNumber.Text = model.QQNumber.ToString();
                ltEmail.Text = model.Email;
                ltAddress.Text = model.Address;
                // The stored CanTeachScience value is handed to CanTeachScienceService, which
                // returns the text shown here.
                ltCanTeachScience.Text = CanTeachScienceService.Instance().GetGetCanTeachScienceAllName(model.CanTeachScience);
                ltOthersTeachScience.Text = model.OthersTeachScience;
                ltCertification.Text = model.Certification;
                ltOnselfDescription.Text = model.OnselfDescription;
                ltCanTeachAddress.Text = model.CanTeachAddress;
                ltCanTeachDetailsAddress.Text = model.CanTeachDetailsAddress;
                ltCanTeachType.Text = model.CanTeachType;
                ltAskForMoney.Text = model.AskForMoney;
                ltResumeStatus.Text = model.ResumeStatus.ToString();
                ltTeachResume.Text = model.TeachResume;

            }
            catch (Exception ex)
            {
                // Any exception during loading shows its message in an alert and redirects to the
                // login URL built from the current page address.
                Jscript.AlertAndRedirect(ex.Message, UserService.Instance().GetGoToLoginUrl(Request.Url.ToString()));
            }
            
        }

        
    }
}
