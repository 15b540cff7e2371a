/*
 * Starts password recovery for a user name. It checks teacher accounts first, then student
 * accounts, builds a one-time key, stores it in a ForgetPassword record and emails a link that
 * carries the type, user name, key and record ID. The record must be saved before the link is
 * filled in, because its ID becomes the fid value. The teacher and student paths differ only in
 * the service that loads the account, the password field used and the type string. Get and Save
 * let the recovery page read and update these records.
 */
using System;
using MIROVIA.AF.Persistence;
using MIROVIA.AF.Cache;
using DomainModel.Entities;
using MIROVIA.AF.Common;
using Utility;

namespace MIROVIA.Services
{
    /// <summary>
    /// 忘记密码
    /// </summary>
    public sealed class ForgetPasswordService
    {
        /// <summary>
        /// Shared instance, created on first use by Instance().
        /// </summary>
        private static ForgetPasswordService _instance;
        public static ForgetPasswordService Instance()
        {
            if (_instance == null)
            {
                _instance = new ForgetPasswordService();
            }
            return _instance;
        }

        public ForgetPassword Get(int id)
        {
            // Returns whatever the persistence layer's Get yields for this id.
            return (ForgetPassword)PersistenceService.Instance().Get(typeof(ForgetPassword), id);
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="fpw"></param>
        public void Save(ForgetPassword fpw)
        {
            PersistenceService.Instance().SaveOrUpdate(fpw);
        }

        private ForgetPasswordService() { }

        /// <summary>
        /// 忘记密码
        /// </summary>
        /// <param name="userName"></param>
        public bool ForgotPassWord(string userName)
        {
            if (string.IsNullOrEmpty(userName)) throw new Exception("用户名不能为空！");
            // Teachers are checked first, so a name that exists as both a teacher and a student
            // goes down the teacher path.
            bool ExistsTeacher = UserService.Instance().IsExistsTeacherUserName(userName);
            if (ExistsTeacher)
            {
                return SendTeacher(userName);
            }
            bool ExistsStudent = UserService.Instance().IsExistsStudentUserName(userName);
            if (ExistsStudent)
            {
                return SendStudent(userName);
            }
            // Reached only when neither check finds the name, so the caller gets an exception
            // rather than false.
            throw new Exception("不存在此用户名！");
        }

        /// <summary>
        /// 发送给教员
        /// </summary>
        /// <param name="userName"></param>
        /// <returns></returns>
        private bool SendTeacher(string userName)
        {
            Teacher model = TeacherService.Instance().GetUserInfoByUserName(userName);
            if (model == null) throw new Exception("不存在此教员！");
            string forgetPasswordUrl = "请打开链接<a href=\"http://www.tutor-site.example/forgetpassword.aspx?P=1&type={0}&username={1}&key={2}&fid={3}\" target=\"_blank\">http://www.tutor-site.example/forgetpassword.aspx?P=1&type={0}&username={1}&key={2}&fid={3}</a>,修改您的登录密码。";
            // The key joins a generator serial number, the stored password value and the trimmed
            // user name, then hashes the result with MD5. Only the hash goes into the record and
            // the link.
            string key = SarialNumberGenerator.Instance().GetSarialNumber() + model.LoginPassword.ToString() + userName.Trim();
            string MD5key = Utility.Utility.MD5(key);
            ForgetPassword modelFpw = new ForgetPassword();
            modelFpw.MD5key = MD5key;
            modelFpw.UserName = userName;
            // The ID used below for fid is read after this save.
            PersistenceService.Instance().Save(modelFpw);
            // Plain Replace fills every occurrence of a placeholder, so both the href and the
            // visible link text get the value. The user name is inserted without URL encoding.
            forgetPasswordUrl = forgetPasswordUrl.Replace("{0}", "teacher");
            forgetPasswordUrl = forgetPasswordUrl.Replace("{1}", userName);
            forgetPasswordUrl = forgetPasswordUrl.Replace("{2}", MD5key);
            forgetPasswordUrl = forgetPasswordUrl.Replace("{3}", modelFpw.ID.ToString());
            // The outcome of the mail send becomes the method's result.
            return Send(model.Email, forgetPasswordUrl);
        }

        /// <summary>
        /// 发送给学员
        /// </summary>
        /// <param name="userName"></param>
        /// <returns></returns>
        private bool SendStudent(string userName)
        {
            Student model = StudentService.Instance().GetStudentByUserName(userName);
            if (model == null) throw new Exception("不存在此学员！");
            string forgetPasswordUrl = "请打开链接<a href=\"http://www.tutor-site.example/forgetpassword.aspx?P=1&type={0}&username={1}&key={2}&fid={3}\" target=\"_blank\">http://www.tutor-site.example/forgetpassword.aspx?P=1&type={0}&username={1}&key={2}&fid={3}</a>,修改您的登录密码。";
            // Same scheme as the teacher path, but it uses the student's Password field and the
            // type "student".
            string key = SarialNumberGenerator.Instance().GetSarialNumber() + model.Password.ToString() + userName.Trim();
            string MD5key = Utility.Utility.MD5(key);
            ForgetPassword modelFpw = new ForgetPassword();
            modelFpw.MD5key = MD5key;
            modelFpw.UserName = userName;
            PersistenceService.Instance().Save(modelFpw);
            forgetPasswordUrl = forgetPasswordUrl.Replace("{0}", "student");
            forgetPasswordUrl = forgetPasswordUrl.Replace("{1}", userName);
            forgetPasswordUrl = forgetPasswordUrl.Replace("{2}", MD5key);
            forgetPasswordUrl = forgetPasswordUrl.Replace("{3}", modelFpw.ID.ToString());
            return Send(model.Email, forgetPasswordUrl);
        }

        private bool Send(string ToEmail, string forgetPasswordUrl)
        {
            // The sender and subject are fixed, and the recipient address is also passed as the
            // display name.
            return EmailService.Instance().SendMailUseZj("noreply@tutor-site.example", ToEmail, ToEmail, "示例家教网 密码找回", forgetPasswordUrl);
        }
    }
}
