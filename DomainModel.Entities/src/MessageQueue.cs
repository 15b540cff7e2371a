/*
 * Holds one message and its reply: the target ID, sender name, content and IP on the posting side,
 * and the reply text, reply IP and reply time on the answering side, plus a delete flag and the
 * last actor's name and time. There is no constructor, so every string starts null, both dates
 * start at DateTime.MinValue, both flags start false and MessageQueueType starts at whatever enum
 * value is 0.
 */
using System;
using MIROVIA.Enums;
namespace DomainModel.Entities
{
    public class MessageQueue
    {
        #region Fields

        private int _id;
        /// <summary>
        /// 留言表的主键
        /// </summary>
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        private MessageQueueType _messageQueueType;
        /// <summary>
        /// 留言消息类型 学生->教师，家长->教师
        /// </summary>
        public MessageQueueType MessageQueueType
        {
            get { return _messageQueueType; }
            set { _messageQueueType = value; }
        }


        private string _toID;
        /// <summary>
        /// 留言的接受人我编号。比如教师的编号
        /// </summary>
        public string ToID
        {
            get { return _toID; }
            set { _toID = value; }
        }
        private string _gName;
        /// <summary>
        /// 消息发布者/推荐者 真实姓名
        /// </summary>
        public string GName
        {
            get { return _gName; }
            set { _gName = value; }
        }


        private int _gNameUserID;
        /// <summary>
        /// QQ号或Email
        /// </summary>
        public int GNameUserID
        {
            get { return _gNameUserID; }
            set { _gNameUserID = value; }
        }

        private string _content;
        /// <summary>
        /// 留言内容

        /// </summary>
        public string Content
        {
            get { return _content; }
            set { _content = value; }
        }



        /// <summary>
        /// IP is kept as free text with no format check, so any string, IPv4 or IPv6 alike, is
        /// accepted.
        /// </summary>
        private string _ip;
        /// <summary>
        /// 发布以及回复消息的IP地址

        /// </summary>
        public string IP
        {
            get { return _ip; }
            set { _ip = value; }
        }

        private DateTime _createDate;
        /// <summary>
        /// 留言时间
        /// </summary>
        public DateTime CreateDate
        {
            get { return _createDate; }
            set { _createDate = value; }
        }

        /// <summary>
        /// IsRevert and Revert are independent: setting one does not change the other, so code that
        /// records a reply needs to set both, along with RevertIP and RevertDate.
        /// </summary>
        private bool _isRevert;
        /// <summary>
        /// 是否已经回复了
        /// </summary>
        public bool IsRevert
        {
            get { return _isRevert; }
            set { _isRevert = value; }
        }


        private string _revert;
        /// <summary>
        /// 回复，如果为null，则表示还没有回复
        /// </summary>
        public string Revert
        {
            get { return _revert; }
            set { _revert = value; }
        }



        private string _revertIP;
        /// <summary>
        /// 回复IP
        /// </summary>
        public string RevertIP
        {
            get { return _revertIP; }
            set { _revertIP = value; }
        }

        /// <summary>
        /// Stays DateTime.MinValue until assigned, so a message that has no reply holds that value
        /// here rather than a real time.
        /// </summary>
        private DateTime _revertDate;
        /// <summary>
        /// 回复时间
        /// </summary>
        public DateTime RevertDate
        {
            get { return _revertDate; }
            set { _revertDate = value; }
        }

        private bool _isDel;
        /// <summary>
        /// 是否被删除了 留言者和读留言者是否可见1表示可见0表示可以
        /// </summary>
        public bool IsDel
        {
            get { return _isDel; }
            set { _isDel = value; }
        }

        private string _lastDoUserName;

        public string LastDoUserName
        {
            get
            {
                return _lastDoUserName;
            }
            set
            {
                _lastDoUserName = value;
            }
        }

        /// <summary>
        /// LastDoDateTime is a string, not a DateTime, so its format is whatever the caller writes,
        /// and it cannot be compared or sorted as a time without parsing.
        /// </summary>
        private string _lastDoDateTime;

        public string LastDoDateTime
        {
            get
            {
                return _lastDoDateTime;
            }
            set
            {
                _lastDoDateTime = value;
            }
        }
        #endregion
    }
}
