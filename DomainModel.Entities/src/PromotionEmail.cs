/*
 * Holds one address to send a promotion mail to, with its creation time, a sent flag and a send
 * time. The constructor sets an empty address, false for IsSend and the current local time for
 * both dates, and ID stays 0.
 */
using System;

namespace DomainModel.Entities
{
    public class PromotionEmail
    {
        #region Fields
        /// <summary>
        /// 推广邮件编号
        /// </summary>
        private int _id;
        /// <summary>
        /// 具体推广用户邮箱
        /// </summary>
        private string _email;
        /// <summary>
        /// 推广者创建时间
        /// </summary>
        private DateTime _createDate;
        /// <summary>
        /// 是否已经发送
        /// </summary>
        private bool _isSend;
        /// <summary>
        /// 发送时间
        /// </summary>
        private DateTime _sendDate;

        /// <summary>
        /// 推广邮件编号
        /// </summary>
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 具体推广用户邮箱
        /// </summary>
        public string Email
        {
            get { return _email; }
            set { _email = value; }
        }

        /// <summary>
        /// 推广者创建时间
        /// </summary>
        public DateTime CreateDate
        {
            get { return _createDate; }
            set { _createDate = value; }
        }

        /// <summary>
        /// 是否已经发送
        /// </summary>
        public bool IsSend
        {
            get { return _isSend; }
            set { _isSend = value; }
        }

        /// <summary>
        /// 发送时间
        /// </summary>
        public DateTime SendDate
        {
            get { return _sendDate; }
            set { _sendDate = value; }
        }

        public PromotionEmail()
        {
            // Email starts empty, not null, so a new entry can go to string methods without a null
            // check.
            _email = string.Empty;
            _createDate = DateTime.Now;
            _isSend = false;
            // SendDate equals the construction time until it is overwritten, so it holds a time
            // even for an unsent entry; test IsSend, not SendDate, to tell sent entries from
            // unsent ones.
            _sendDate = DateTime.Now;
        }
        #endregion 
    }
}
