/*
 * Shows the signed-in teacher's profile photo and accepts a new one. On first load, Bind replaces
 * the default path in photoStr with the teacher's stored Photo when that file exists on disk.
 * Submit1_ServerClick checks the upload's name, size and extension, then has
 * Utility.SaveThumbnailAs write a resized copy into date-named folders. It then removes the
 * full-size copy, points the Teacher record at the small copy, marks it WaitCheck and redirects
 * back to this page.
 */
#region

using System;
using System.IO;
using DomainModel.Entities;
using MIROVIA.AF.Persistence;
using MIROVIA.Services;
using Utility;

#endregion

namespace Web.Member
{
    public partial class Photo : System.Web.UI.Page
    {
        protected string _Title = ConfigData.Title;
        /// <summary>
        /// Default image, shown when the teacher has no photo or its file is missing.
        /// </summary>
        protected string photoStr = "/images/xingxiang.gif";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                Bind();
            }
        }

        private void Bind()
        {
            try
            {

                // Any exception in this block, including a failed login check, becomes an alert
                // with its message followed by a redirect to login.
                Teacher teacher = TeacherService.Instance().CheckAndGetTeacherUser();

                // Photo holds an app-root path of the form built at the end of
                // Submit1_ServerClick, so "~" is added in front before mapping it to disk.
                if (!string.IsNullOrEmpty(teacher.Photo) && File.Exists(Server.MapPath("~" + teacher.Photo)))
                {
                    photoStr = teacher.Photo;
                }
                teacher = null;
            }
            catch (Exception e)
            {
                Jscript.AlertAndRedirect(e.Message,
                                         UserService.Instance().GetGoToLoginUrl(Request.Url.ToString()));
            }
        }


        protected void Submit1_ServerClick(object sender, EventArgs e)
        {
            //获得文件信息
            if (string.IsNullOrEmpty(photofile.PostedFile.FileName))
            {
                Jscript.AlertAndRedirect("请选择图片！", "/member/T_Photo.aspx");
                return;
            }
            string filename = photofile.PostedFile.FileName;
            //获得文件大小信息
            int filesize = photofile.PostedFile.ContentLength;
            // 204800 bytes is 200 × 1024, matching the 200k in the message; a file of exactly
            // 204800 bytes is accepted.
            if (filesize > 204800)
            {
                Jscript.Alert("您上传的图片不能超过200k大小！", Page);
                return;
            }
            //获得文件类型
            int pointIndex = filename.LastIndexOf(".");
            // A name with no dot has no extension and is refused.
            if (pointIndex < 0)
            {
                Jscript.Alert("文件格式不正确！", Page);
                return;
            }
            // The extension includes the dot and is lower-cased, so "A.JPG" gives ".jpg" and
            // passes the check.
            string filetype = filename.Substring(pointIndex).ToLower();
            if (filetype != ".gif" && filetype != ".jpg" && filetype != ".jpeg" && filetype != ".bmp" && filetype != ".png")
            {
                Jscript.Alert("文件格式不正确！", Page);
                return;
            }


            //获取原始文件、小图片的Url
            string fileName = string.Empty;//返回真正文件名
            string fileYear, fileMonth, fileDay;
            fileYear = DateTime.Now.Year.ToString();
            fileMonth = DateTime.Now.Month.ToString();
            fileDay = DateTime.Now.Day.ToString();
            // Year, month and day are not zero-padded, so single-digit months and days give
            // one-character folder names. The two paths differ only in BigPic versus SmallPic.
            string savePath = "~/UpdateFile/BigPic/" + fileYear + "/" + fileMonth + "/" + fileDay + "/";
            string savePath2 = "~/UpdateFile/SmallPic/" + fileYear + "/" + fileMonth + "/" + fileDay + "/";
            //裁剪图片
            int isOK = Utility.Utility.SaveThumbnailAs(photofile.PostedFile, savePath, 196, 224, 0, "HomeTeacher", 0, "", savePath, savePath2, 1, out fileName);
            // Return values 1 and 2 are the failures handled here; any other value goes on, with
            // fileName set to the saved file's name.
            if (isOK == 1)
            {
                Jscript.Alert("文件格式不正确！", Page); return;
            }
            if (isOK == 2)
            {
                Jscript.Alert("服务器在创建图片目录时异常，请联系网站管理员！", Page); return;
            }

            //删除应原始文件
            try
            {
                // A failed delete is ignored, so the new photo is still recorded.
                if (File.Exists(Server.MapPath(savePath) + fileName))
                {
                    File.Delete(Server.MapPath(savePath) + fileName);
                }

            }
            catch (Exception)
            {
            }

            // The record to update is found by the cookie's user ID, not by the teacher found in
            // Bind.
            string userID = UserService.Instance().GetUserIDCookies();
            if (string.IsNullOrEmpty(userID))
            {
                Jscript.AlertAndRedirect("您未登录或长时间不在线，请重新登录！", "/Login.aspx"); return;
            }

            Teacher teacher = (Teacher)PersistenceService.Instance().Get(typeof(Teacher), userID);
            if (teacher == null)
            {
                Jscript.AlertAndRedirect("不存在此用户！", "/Default.aspx"); return;
            }

            // Stores the SmallPic path without "~", the form Bind expects, and sets the photo
            // state to WaitCheck.
            teacher.Photo = savePath2.Replace("~", "") + fileName;
            teacher.TeacherPhotoState = MIROVIA.Enums.TeacherPhotoState.WaitCheck;

            PersistenceService.Instance().Update(teacher);
            teacher = null;

            Jscript.AlertAndRedirect("添加成功！", "/member/T_Photo.aspx");

        }
    }
}
