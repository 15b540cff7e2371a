/*
 * Holds one message sent to a teacher: the receiving teacher's number, the sender's name, gender,
 * email, landline, mobile, address and message text, plus read and delete state. The constructor
 * gives every string an empty value, both flags false, CreateDate the current local time and
 * ReadDate a fixed date parsed from a literal; ID is left null.
 */
using System;

namespace DomainModel.Entities
{
    /// <summary>
    /// 实体类SendMail。
    /// </summary>
    public class SendMail
    {
        public SendMail()
        {
            _Address = string.Empty; 
            _CreateDate = DateTime.Now;
            _Gender = string.Empty;
            _IsDel = false;
            _IsRead = false;
            _Message = string.Empty;
            _Phone = string.Empty;
            // ReadDate starts at a fixed date parsed from the literal, not at the current time, so
            // it stays earlier than CreateDate until it is set; test IsRead for read state.
            // DateTime.Parse reads the literal using the current culture's settings.
            _ReadDate = DateTime.Parse("1970-1-1");
            _ReciveTeacherSarialNumber = string.Empty;
            _Tel = string.Empty;
            _UserEmail = string.Empty;
            _UserName = string.Empty;
        }


        /// <summary>
        /// ID is a string that the constructor does not set, so a new instance has a null ID until
        /// a caller assigns one.
        /// </summary>
        private string _ID;
        /// <summary>
        /// ID
        /// </summary>
        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private DateTime _CreateDate;
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateDate
        {
            get { return _CreateDate; }
            set { _CreateDate = value; }
        }

        private string _ReciveTeacherSarialNumber;
        /// <summary>
        /// 教师的编号
        /// </summary>
        public string ReciveTeacherSarialNumber
        {
            get { return _ReciveTeacherSarialNumber; }
            set { _ReciveTeacherSarialNumber = value; }
        }

        private string _UserName;
        /// <summary>
        /// 家长姓名
        /// </summary>
        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }
        /// <summary>
        /// Gender is free text here, unlike the bool Gender on Student, so any string is accepted.
        /// </summary>
        private string _Gender;
        /// <summary>
        /// 性别
        /// </summary>
        public string Gender
        {
            get { return _Gender; }
            set { _Gender = value; }
        }

        private string _UserEmail;
        /// <summary>
        /// 邮箱
        /// </summary>
        public string UserEmail
        {
            get { return _UserEmail; }
            set { _UserEmail = value; }
        }

        private string _Tel;
        /// <summary>
        /// 座机
        /// </summary>
        public string Tel
        {
            get { return _Tel; }
            set { _Tel = value; }
        }
        private string _Phone;
        /// <summary>
        ///  手机
        /// </summary>
        public string Phone
        {
            get { return _Phone; }
            set { _Phone = value; }
        }
        private string _Address;
        /// <summary>
        /// Address
        /// </summary>
        public string Address
        {
            get { return _Address; }
            set { _Address = value; }
        }

        private string _Message;
        /// <summary>
        /// Message
        /// </summary>
        public string Message
        {
            get { return _Message; }
            set { _Message = value; }
        }


        /// <summary>
        /// IsRead and ReadDate are set separately; marking a message as read does not update
        /// ReadDate.
        /// </summary>
        private bool _IsRead;
        /// <summary>
        /// IsRead
        /// </summary>
        public bool IsRead
        {
            get { return _IsRead; }
            set { _IsRead = value; }
        }

        private DateTime _ReadDate;
        /// <summary>
        /// 查看时间
        /// </summary>
        public DateTime ReadDate
        {
            get { return _ReadDate; }
            set { _ReadDate = value; }
        }

        private bool _IsDel;
        /// <summary>
        /// _IsDel
        /// </summary>
        public bool IsDel
        {
            get { return _IsDel; }
            set { _IsDel = value; }
        }
	}
}
