/*
 * Handles a teacher's identity verification. Bind fills the ID-type list from the IDCardType enum
 * and loads the current teacher's name, ID data and stored photo. It then locks or unlocks the
 * form according to the teacher's AttestationState. Submit validates the fields and the uploaded
 * image, saves the image into year/month/day folders under UpdateFile, and writes the photo path,
 * ID type and number onto the teacher. It then sets the teacher to WaitCheck and persists them, so
 * the next Bind shows the form locked. Button1 swaps the read-only photo name for the upload
 * control.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Utility;
using System.IO;
using DomainModel.Entities;
using MIROVIA.Services;
using MIROVIA.Enums;
using MIROVIA.AF.Persistence;

namespace Web.Member
{
    public partial class Attestation : System.Web.UI.Page
    {
        protected string _Title = ConfigData.Title;
        /// <summary>
        /// Holds the stored photo path only when that file exists on disk; otherwise it stays
        /// empty, and the photo text box shows nothing.
        /// </summary>
        public string photoStr = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.AddHeader("Pragma", "No-Cache");
            Response.Buffer = true;
            Response.ExpiresAbsolute = DateTime.Now.AddSeconds(-1);
            Response.Expires = 0;
            Response.CacheControl = "no-cache";
            if (!this.Page.IsPostBack)
            {
                // Bind appends list items, so calling it on every postback would add the ID types
                // again each time.
                Bind();
            }
        }
        protected void Bind()
        {
            // Each enum name serves as both the text and the value, which lets Submit1 turn the
            // selected value back into the enum with Enum.Parse.
            foreach (string value in System.Enum.GetNames(typeof(IDCardType)))
            {
                ddlIDCardType.Items.Add(new ListItem(value, value));
            }
            // The placeholder at index 0 has an empty value, which Submit1 rejects as "no type
            // chosen".
            ddlIDCardType.Items.Insert(0, new ListItem("请选择证件类型", ""));
            try
            {
                // If no teacher is returned, reading RealName throws, and the catch below sends
                // the user to login with the exception message.
                Teacher model = TeacherService.Instance().GetCurrentUser();
                tbRealName.Text = model.RealName;
                if (!string.IsNullOrEmpty(model.IDCardPhoto))
                {
                    // Photo paths are stored from the site root (e.g. "/UpdateFile/BigPic/..."),
                    // so a "~" is prefixed to form a virtual path for MapPath.
                    if (File.Exists(HttpContext.Current.Server.MapPath("~" + model.IDCardPhoto)))
                    {
                        photoStr = model.IDCardPhoto;
                    }
                    // A checked teacher sees only the photo name and no upload control; in every
                    // other state the upload control is shown.
                    if (model.AttestationState == AttestationState.Checked)
                    {
                        tbPhoto.Visible = true;
                        // Removing the common folder prefix shows a shorter name:
                        // "/UpdateFile/BigPic/Attestation/{year}/{month}/{day}/{file}" is shown as
                        // "Attestation/{year}/{month}/{day}/{file}".
                        tbPhoto.Text = photoStr.Replace("/UpdateFile/BigPic/", "");
                        photofile.Visible = false;
                    }
                    else
                    {
                        tbPhoto.Visible = false;
                        tbPhoto.Text = photoStr.Replace("/UpdateFile/BigPic/", "");
                        photofile.Visible = true;
                    }
                    IDCardNumber.Text = model.IDCardNumber;
                    ddlIDCardType.SelectedValue = model.IDCardType.ToString();
                    // WaitCheck and Checked both disable every field and hide both buttons. Nomal
                    // only hides the status panel. UnChecked shows the status and makes everything
                    // editable again for a new submission.
                    if (model.AttestationState == AttestationState.WaitCheck)
                    {
                        DivAttestationState.Visible = true;
                        ltAttestationState.Text = AttestationStateHelper.GetStateName(model.AttestationState);
                        tbPhoto.Enabled = false;
                        tbRealName.Enabled = false;
                        ddlIDCardType.Enabled = false;
                        IDCardNumber.Enabled = false;
                        Submit1.Visible = false;
                        Button1.Visible = false;
                    }
                    else if (model.AttestationState == AttestationState.Checked)
                    {
                        DivAttestationState.Visible = true;
                        ltAttestationState.Text = AttestationStateHelper.GetStateName(model.AttestationState);
                        tbPhoto.Enabled = false;
                        tbRealName.Enabled = false;
                        Submit1.Visible = false;
                        Button1.Visible = false;
                        ddlIDCardType.Enabled = false;
                        IDCardNumber.Enabled = false;
                    }
                    else if (model.AttestationState == AttestationState.Nomal)
                    {
                        DivAttestationState.Visible = false;
                    }
                    else if (model.AttestationState == AttestationState.UnChecked)
                    {
                        DivAttestationState.Visible = true;
                        ltAttestationState.Text = AttestationStateHelper.GetStateName(model.AttestationState);
                        tbPhoto.Enabled = true;
                        tbRealName.Enabled = true;
                        Submit1.Visible = true;
                        Button1.Visible = true;
                        ddlIDCardType.Enabled = true;
                        IDCardNumber.Enabled = true;
                    }
                }
                else
                {
                    // A teacher with no stored photo is treated as never having applied, whatever
                    // state is recorded.
                    tbPhoto.Visible = false;
                    ltAttestationState.Text = "未申请";
                }
            }
            catch (Exception ex)
            {
                Jscript.AlertAndRedirect(ex.Message, UserService.Instance().GetGoToLoginUrl(Request.Url.ToString()));
            }
        }
        protected void Submit1_ServerClick(object sender, EventArgs e)
        {
            // The first three failures redirect back to this page, which drops the entered values;
            // a missing real name only shows an alert.
            if (string.IsNullOrEmpty(ddlIDCardType.SelectedValue))
            {
                Jscript.AlertAndRedirect("请选择证件的类型！", "/member/Attestation.aspx");
                return;
            }
            if (string.IsNullOrEmpty(IDCardNumber.Text))
            {
                Jscript.AlertAndRedirect("请填写证件号码！", "/member/Attestation.aspx");
                return;
            }
            if (string.IsNullOrEmpty(photofile.PostedFile.FileName))
            {
                Jscript.AlertAndRedirect("请选择证件照片！", "/member/Attestation.aspx");
                return;
            }
            if (string.IsNullOrEmpty(tbRealName.Text))
            {
                Jscript.Alert("真实姓名不能为空！", this.Page);
                return;
            }

            string FName = photofile.PostedFile.FileName;//"c:\\123a.gif"
            int FSize = photofile.PostedFile.ContentLength;
            // 204800 bytes is 200 × 1024, so a file of 204801 bytes is rejected.
            if (FSize > 204800)//200K
            {
                Jscript.Alert("您上传的图片不能超过200k大小！", this.Page);
                return;
            }

            // The extension is taken from the last dot and lowercased, so "photo.JPG" gives ".jpg"
            // and passes the check; a name with no dot is rejected.
            int iextindex = FName.LastIndexOf(".");
            if (iextindex < 0)
            {
                Jscript.Alert("文件格式不正确！", this.Page);
                return;
            }
            string fileext = FName.Substring(iextindex).ToLower();
            if (fileext != ".gif" && fileext != ".jpg" && fileext != ".jpeg" && fileext != ".bmp" && fileext != ".png")
            {
                Jscript.Alert("文件格式不正确！", this.Page);
                return;
            }
            string NPicUrl = string.Empty;
            //*************************************用字符串组合路径和文件名 
            string Year, Month, Day; Year = DateTime.Now.Year.ToString(); Month = DateTime.Now.Month.ToString(); Day = DateTime.Now.Day.ToString();
            // Month and day are not zero-padded, so the folders are named like "{year}/5/3/". The
            // large-image and small-image trees share this date layout.
            string BigPath = "~/UpdateFile/BigPic/Attestation/" + Year + "/" + Month + "/" + Day + "/";
            string SmallPath = "~/UpdateFile/SmallPic/Attestation/" + Year + "/" + Month + "/" + Day + "/";
            int errmsg = Utility.Utility.SaveThumbnailAs(photofile.PostedFile, BigPath, 196, 224, 0, "HomeTeacher", 0, "", BigPath, SmallPath, 0, out NPicUrl);
            // Code 1 is reported as a bad format and code 2 as a failure to create the folder. Any
            // other code continues, and NPicUrl is used as the saved file's name under BigPath.
            if (errmsg == 1)
            {
                Jscript.Alert("文件格式不正确！", this.Page);
                return;
            }
            else if (errmsg == 2)
            {
                Jscript.Alert("服务器在创建图片目录时异常，请联系网站管理员！", this.Page);
                return;
            }

            Teacher model = TeacherService.Instance().GetCurrentUser();
            if (model == null)
            {
                Jscript.AlertAndRedirect("不存在此用户！", "/Default.aspx");
                return;
            }
            model.RealName = tbRealName.Text.Trim();
            // "~" is removed so that the stored path starts at the site root. Bind later adds "~"
            // back for MapPath and strips "/UpdateFile/BigPic/" for display.
            model.IDCardPhoto = BigPath.Replace("~", "") + NPicUrl;
            model.IDCardType = (IDCardType)Enum.Parse(typeof(IDCardType), ddlIDCardType.SelectedValue);
            model.IDCardNumber = IDCardNumber.Text.Trim();
            // WaitCheck is what makes the next Bind lock the form and hide the buttons. The commit
            // time is recorded together with it.
            model.AttestationState = AttestationState.WaitCheck;
            model.AttestationStateCommitDateTime = DateTime.Now;
            PersistenceService.Instance().Update(model);

            Jscript.AlertAndRedirect("添加成功！", Request.Url.ToString());
            Bind();
        }
        /// <summary>
        /// Lets the teacher replace the photo: the read-only name is hidden and the file picker
        /// shown. Bind hides this button while the state is WaitCheck or Checked.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            this.tbPhoto.Visible = false;
            this.photofile.Visible = true;
        }
    }
}
