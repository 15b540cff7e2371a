/*
 * Builds and sends mail through System.Net.Mail in three ways. SendMailUseZj takes the caller's
 * sender, recipient, subject and HTML body, signs in with a password read from the MailPassword
 * app setting, and when the configuration asks for it writes the message to a pickup folder
 * instead of sending it. SendMailLocalhost and SendMailUseGmail send fixed test text and write the
 * outcome to the console. All three use SendAsync and subscribe to no completion event, so their
 * result or absence of an exception only means the send was started.
 */
using System;
using System.Text;
using System.Net;
using System.Net.Mail;

using DomainModel.Entities;

namespace MIROVIA.Services
{
    /// <summary>
    /// Email服务
    /// </summary>
    public sealed class EmailService
    {
        #region 静态单例接口
        /// <summary>
        /// 定义静态实例
        /// </summary>
        private static EmailService _instance;

        /// <summary>
        /// 公开的实例方法
        /// </summary>
        /// <returns></returns>
        public static EmailService Instance()
        {
            if (_instance == null)
            {
                _instance = new EmailService();
            }
            return _instance;
        }
        #endregion

        /// <summary>
        /// 私有化构造，防止单独初始化
        /// </summary>
        private EmailService()
        {
        }

        /// <summary>
        /// 本地服务
        /// </summary>
        /// <param name="FromEmail"></param>
        /// <param name="ToEmail"></param>
        /// <param name="CCEmail"></param>
        /// <param name="BCCEmail"></param>
        /// <param name="subjectTitle"></param>
        /// <param name="MessageBody"></param>
        /// <returns></returns>
        public bool SendMailLocalhost(string FromEmail,string ToEmail,string CCEmail,string BCCEmail,string subjectTitle,string MessageBody)
        {
            // true only means SendAsync did not throw while starting. Delivery errors are reported
            // through SendCompleted, which nothing here handles.
            bool rev = false;
            MailMessage mail = new MailMessage();
            mail.To.Add(ToEmail);
            mail.To.Add(ToEmail);
            mail.CC.Add(ToEmail);

            mail.From = new MailAddress("mailer@mail.example", "mailer", System.Text.Encoding.UTF8);
            mail.Subject = "这是测试邮件";
            mail.SubjectEncoding = System.Text.Encoding.UTF8;
            mail.Body = "邮件内容";
            mail.BodyEncoding = System.Text.Encoding.UTF8;
            mail.IsBodyHtml = false;
            // No port or credentials are set, so the SmtpClient defaults apply against localhost.
            SmtpClient client = new SmtpClient();
            client.Host = "localhost";
            
            // The message itself is the user state and would come back as UserState in a
            // SendCompleted handler.
            object userState = mail;
            try
            {
                client.SendAsync(mail, userState);
                System.Console.WriteLine("发送成功");
                rev = true;
            }
            catch (SmtpException ex)
            {
                System.Console.WriteLine(ex.Message, "发送邮件出错");
                rev = false;
            }
            return rev;
        }       
        /// <summary>
        /// 使用163邮箱服务，这个函数是工作版本
        /// </summary>
        /// <param name="FromEmail"></param>
        /// <param name="ToEmail"></param>
        /// <param name="CCEmail"></param>
        /// <param name="subjectTitle"></param>
        /// <param name="MessageBody"></param>
        /// <returns></returns>
        public bool SendMailUseZj(string FromEmail, string ToEmail, string CCEmail, string subjectTitle, string MessageBody)
        {
            bool rev = false;
            MailMessage mail = new MailMessage();
            // MailAddressCollection.Add throws for a null or empty string and a FormatException
            // for an invalid address, before any sending starts.
            mail.To.Add(ToEmail);
            mail.CC.Add(ToEmail);
            mail.From = new MailAddress(FromEmail, "mailer", System.Text.Encoding.UTF8);
            mail.Subject = subjectTitle;
            mail.SubjectEncoding = System.Text.Encoding.UTF8;
            mail.Body = MessageBody;
            mail.BodyEncoding = System.Text.Encoding.UTF8;
            // The body is sent as HTML, so MessageBody should already be markup.
            mail.IsBodyHtml = true;
            mail.Priority = MailPriority.High;
            SmtpClient client = new SmtpClient();
            // The password comes from the MailPassword app setting, and a missing key gives a null
            // password.
            client.Credentials = new System.Net.NetworkCredential("mailer@mail.example", System.Configuration.ConfigurationManager.AppSettings["MailPassword"]);
            client.Host = "smtp.163.com";
            // Called after Host and Credentials are set. When the configuration picks a pickup
            // directory, the delivery method is overridden, so the host is never contacted.
            UseConfiguredPickupDirectory(client);

            object userState = mail;
            try
            {
                client.SendAsync(mail, userState);
                rev = true;
            }
            catch (SmtpException ex)
            {
                // Because SmtpException is rethrown, this method either returns true or throws; it
                // never returns false.
                throw ex;
            }
            return rev;
        }
        /// <summary>
        /// Mono's SmtpClient does not take the delivery method from the configuration: a configured
        /// pickup folder (relative to the application's folder) is applied here.
        /// </summary>
        private static void UseConfiguredPickupDirectory(SmtpClient client)
        {
            // The cast gives null when the smtp mail settings section is absent, and then the
            // client is left as configured above.
            System.Net.Configuration.SmtpSection smtp = (System.Net.Configuration.SmtpSection)System.Configuration.ConfigurationManager.GetSection("system.net/mailSettings/smtp");
            if (smtp != null && smtp.DeliveryMethod == SmtpDeliveryMethod.SpecifiedPickupDirectory)
            {
                client.DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory;
                // A relative folder is resolved against the application base directory, e.g. base
                // "/srv/app/" and "mail" give "/srv/app/mail". Path.Combine returns a rooted
                // second path unchanged, so absolute folders also work.
                client.PickupDirectoryLocation = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, smtp.SpecifiedPickupDirectory.PickupDirectoryLocation);
            }
        }
        /// <summary>
        /// 暂时没用
        /// </summary>
        public void SendMailUseGmail()
        {
            // Sends fixed text over port 587 with SSL. An SmtpException is written to the console
            // and not passed to the caller.
            MailMessage mail = new MailMessage();
            mail.To.Add("a@a.com");
            mail.To.Add("b@b.com");
            mail.CC.Add("c@c.com");
            mail.From = new MailAddress("a@a.com", "Sample Sender", System.Text.Encoding.UTF8);
            mail.Subject = "这是测试邮件";
            mail.SubjectEncoding = System.Text.Encoding.UTF8;
            mail.Body = "邮件内容";
            mail.BodyEncoding = System.Text.Encoding.UTF8;
            mail.IsBodyHtml = false;
            SmtpClient client = new SmtpClient();
            client.Credentials = new System.Net.NetworkCredential("username@gmail.com", "password");
            client.Port = 587; // Gmail works on this port
            client.Host = "smtp.gmail.com";
            client.EnableSsl = true; //Gmail works on Server Secured Layer
            object userState = mail;
            try
            {
                client.SendAsync(mail, userState);
                System.Console.WriteLine("发送成功");
            }
            catch (SmtpException ex)
            {
                System.Console.WriteLine(ex.Message, "发送邮件出错");
            }
        }
    }
}
