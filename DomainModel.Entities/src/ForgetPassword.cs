/*
 * Stores one password-reset request: a key string, the time it was sent, the user name it belongs
 * to and whether it has been used. The constructor sets an empty key, the current local time and
 * IsUse false, but leaves UserName null and ID at 0.
 */
using System;

namespace DomainModel.Entities
{
    /// <summary>
    /// 实体类ForgetPassword。
    /// </summary>
    public class ForgetPassword
    {
        public ForgetPassword()
        {
            _MD5key = string.Empty;
            _SendTime = DateTime.Now; 
            // IsUse starts false and nothing in this class changes it, so marking a request as
            // used is left to the caller.
            _IsUse = false;
        }


        private int _ID;
        /// <summary>
        /// ID
        /// </summary>
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _MD5key;
        /// <summary>
        /// MD5 key
        /// </summary>
        public string MD5key
        {
            get { return _MD5key; }
            set { _MD5key = value; }
        }

        private DateTime _SendTime;
        /// <summary>
        /// 发送时间
        /// </summary>
        public DateTime SendTime
        {
            get { return _SendTime; }
            set { _SendTime = value; }
        }

        private string _UserName;
        /// <summary>
        /// 找回密码的用户名，修改密码时与链接中的用户名核对
        /// </summary>
        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }
        private bool _IsUse;
        /// <summary>
        /// 是否使用了
        /// </summary>
        public bool IsUse
        {
            get { return _IsUse; }
            set { _IsUse = value; }
        }
	}
}
