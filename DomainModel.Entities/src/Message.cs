using System;
using MIROVIA.AF.Common;
using MIROVIA.Enums;
namespace DomainModel.Entities
{
	/// <summary>
	/// 这是Entity类，对应数据表[Message]。
	///</summary>
	public class Message:BaseObject
	{
		#region 构造函数
		/// <summary>
		/// Every string starts empty, State starts as Unread and both dates as the time of
		/// creation.
		/// </summary>
		public Message() 
		{
			this._senderID=string.Empty;
			this._sender=string.Empty;
			this._receiverID=string.Empty;
			this._receiver=string.Empty;
			this._subject=string.Empty;
			this._body=string.Empty;
			// Iscopy is false by default, so a new message counts as the original, not a copy.
			this._iscopy=false;
			// A new message starts unread.
			this._state=MessageState.Unread;
			this._createDate=DateTime.Now;
			// Starts equal to CreateDate; callers must set it on each change.
			this._lastModified=DateTime.Now;
			this._isDel=false;
			// False means a user-sent message, not a system notice.
			this._isSystem=false;
		}
		#endregion
	
		#region 属性

        /// <summary>
        /// 这是Entity属性，对应字段[Message.ID]
        /// </summary>
        private string _id;
		/// <summary>
		/// String key, and the constructor leaves it null, unlike the other string fields.
		/// </summary>
		public string ID 
		{
			get
			{
				return _id;
			}
			set
			{
				_id = value;
			}
		}

        /// <summary>
        /// 这是Entity属性，对应字段[Message.SenderID]
        /// </summary>
        private string _senderID;
		public string SenderID 
		{
			get
			{
				return _senderID;
			}
			set
			{
				_senderID = value;
			}
		}

        /// <summary>
        /// 这是Entity属性，对应字段[Message.Sender]
        /// </summary>
        private string _sender;
		public string Sender 
		{
			get
			{
				return _sender;
			}
			set
			{
				_sender = value;
			}
		}

        /// <summary>
        /// 这是Entity属性，对应字段[Message.ReceiverID]
        /// </summary>
        private string _receiverID;
		public string ReceiverID 
		{
			get
			{
				return _receiverID;
			}
			set
			{
				_receiverID = value;
			}
		}

        /// <summary>
        /// 这是Entity属性，对应字段[Message.Receiver]
        /// </summary>
        private string _receiver;
		public string Receiver 
		{
			get
			{
				return _receiver;
			}
			set
			{
				_receiver = value;
			}
		}

        /// <summary>
        /// 这是Entity属性，对应字段[Message.Subject]
        /// </summary>
        private string _subject;
		public  string Subject 
		{
			get
			{
				return _subject;
			}
			set
			{
				_subject = value;
			}
		}

        /// <summary>
        /// 这是Entity属性，对应字段[Message.Body]
        /// </summary>
        private string _body;
		public  string Body 
		{
			get
			{
				return _body;
			}
			set
			{
				_body = value;
			}
		}

        /// <summary>
        /// 这是Entity属性，对应字段[Message.Iscopy]
        /// </summary>
        private bool _iscopy;
		public  bool Iscopy 
		{
			get
			{
				return _iscopy;
			}
			set
			{
				_iscopy = value;
			}
		}

        /// <summary>
        /// 这是Entity属性，对应字段[Message.State]
        /// </summary>
        private MessageState _state;
		public MessageState State 
		{
			get
			{
				return _state;
			}
			set
			{
				_state = value;
			}
		}

        /// <summary>
        /// 这是Entity属性，对应字段[Message.CreateDate]
        /// </summary>
        private DateTime _createDate;
		public DateTime CreateDate 
		{
			get
			{
				return _createDate;
			}
			set
			{
				_createDate = value;
			}
		}

        /// <summary>
        /// 这是Entity属性，对应字段[Message.LastModified]
        /// </summary>
        private DateTime _lastModified;
		public  DateTime LastModified 
		{
			get
			{
				return _lastModified;
			}
			set
			{
				_lastModified = value;
			}
		}

        /// <summary>
        /// 这是Entity属性，对应字段[Message.IsDel]
        /// </summary>
        private bool _isDel;
		public  bool IsDel 
		{
			get
			{
				return _isDel;
			}
			set
			{
				_isDel = value;
			}
		}

        /// <summary>
        /// 这是Entity属性，对应字段[Message.IsSystem]
        /// </summary>
        private bool _isSystem;
		public  bool IsSystem 
		{
			get
			{
				return _isSystem;
			}
			set
			{
				_isSystem = value;
			}
		}
		#endregion

        #region 克隆DDD
        /// <summary>
        /// Shallow copy: all fields are strings, value types or enums, so the copy is independent
        /// for these members; ID is copied too, so set a new ID before saving the copy as a
        /// separate row.
        /// </summary>
        public object Getcopy()
        {
            return this.MemberwiseClone();
        }
        #endregion
		//Default Fields
        ///<summary>
        ///Get CacheKey
        ///</summary>
        ///<returns></returns>

        public static string GetCacheKey()
        {
            // Fixed cache key shared by all messages.
            return "Message";
        }
	}
}
