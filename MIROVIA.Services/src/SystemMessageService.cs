/*
 * Sends a system inbox message when a teacher or a student registers. Each method loads template 1
 * from its own XML file and, unless the template is closed, fills a Message with the recipient,
 * the template title and the content, then hands it to MessageService.Sender. In the content, the
 * user-name and role placeholders are replaced first, then the text goes through Utility.SqlEncode
 * and then HtmlEncode before it becomes the body.
 */
using System;
using DomainModel.Entities;
using MIROVIA.AF.Cache;
using MIROVIA.AF.Persistence;
using System.Web;

namespace MIROVIA.Services
{
    /// <summary>
    /// 系统站内信操作类
    /// </summary> 
    public sealed class SystemMessageService
    {
        private static SystemMessageService _instance;
        /// <summary>
        /// 实例化站内信服务类
        /// </summary>
        /// <returns></returns>
        public static SystemMessageService Instance()
        {
            if (_instance == null)
            {
                _instance = new SystemMessageService();  
            }
            return _instance;
        }
        /// <summary>
        /// Both paths are resolved through HttpContext when the single instance is built. The first
        /// Instance call must therefore happen inside a web request, and later calls reuse these
        /// stored paths.
        /// </summary>
        string TeacherXmlFilePaht  = HttpContext.Current.Server.MapPath("~/XML/MessageXML/Teachermessage.xml");
        string StudentXmlFilePaht = HttpContext.Current.Server.MapPath("~/XML/MessageXML/Studentmessage.xml");

        

		/// <summary>
		/// 构造器
		/// </summary>
        private SystemMessageService()
        {

        }

        /// <summary>
        /// 教员注册成功之后发送系统站内信
        /// </summary>
        public void TeacherRegisterSuccess(Teacher teacher)
        {
            // A null teacher throws before any template is read.
            if (teacher == null)
            {
                throw new Exception("教员不能为空！");
            }
             
            
            if (string.IsNullOrEmpty(TeacherXmlFilePaht))
            {
                throw new Exception("获取不到站内信的模版！");
            }
            MessageTemplate mt = new MessageTemplate();
            // ID and FliePath must both be set before GetDetail; the same ID 1 picks different
            // templates because the file differs.
            mt.ID = 1;//教师注册，发送系统消息的模板ID
            mt.FliePath = TeacherXmlFilePaht;
            mt.GetDetail();
            if (!mt.IsClose)
            { 
                //发送站内信
                Message model = new Message();
                model.Iscopy = false;
                model.IsDel = false;
                model.Receiver = teacher.UserName;
                // The receiver is addressed both by user name and by the teacher's ID as text.
                model.ReceiverID = teacher.ID.ToString();
                model.Sender = "tutornet.example";
                model.SenderID = "0";
                model.Subject = mt.Title;
                model.CreateDate = DateTime.Now;
                // Placeholders are replaced before encoding, so any markup in the user name is
                // encoded together with the template text.
                model.Body = HttpContext.Current.Server.HtmlEncode(Utility.Utility.SqlEncode(
                    mt.Content.Replace("{用户名}", teacher.UserName).Replace("{学员/教员}", "教员")));
                model.IsSystem = true;
                MessageService.Instance().Sender(model); 
                model = null;
            }
            mt = null;
        }


        /// <summary>
        /// 学员注册成功之后发送系统站内信
        /// </summary>
        public void StudentRegisterSuccess(Student student)
        {
            if (student == null)
            {
                throw new Exception("学员不能为空！");
            }
           
            if (string.IsNullOrEmpty(TeacherXmlFilePaht))
            {
                throw new Exception("获取不到站内信的模版！");
            }
            MessageTemplate mt = new MessageTemplate();
            mt.ID = 1;//学员注册，发送系统消息的模板ID
            // Same template ID as for teachers, but read from the student file.
            mt.FliePath = StudentXmlFilePaht;
            mt.GetDetail();
            if (!mt.IsClose)
            {
                //发送站内信
                Message model = new Message();
                model.Iscopy = false;
                model.IsDel = false;
                model.Receiver = student.UserName;
                model.ReceiverID = student.ID.ToString();
                model.Sender = "tutornet.example";
                model.SenderID = "0";
                model.Subject = mt.Title;
                model.CreateDate = DateTime.Now;
                model.Body = HttpContext.Current.Server.HtmlEncode(Utility.Utility.SqlEncode(
                    mt.Content.Replace("{用户名}", student.UserName).Replace("{学员/教员}", "学员")));
                model.IsSystem = true;
                MessageService.Instance().Sender(model);
                model = null;
            }
            mt = null; 
        }
    }
}
