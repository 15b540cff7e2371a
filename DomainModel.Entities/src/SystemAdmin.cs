using System;
using MIROVIA.AF.Common;
namespace DomainModel.Entities
{
	/// <summary>
	/// 这是Entity类，对应数据表[SystemAdmin]。
	///</summary>
	public class SystemAdmin:IHTBase
	{
		
		#region 构造函数
		/// <summary>
		/// Administrator account; both login times start at the moment of creation.
		/// </summary>
		public SystemAdmin() 
		{
			this._addtime=DateTime.Now;
			this._isDel=false;
			this._lastLoginTime=DateTime.Now;
			// Rank and TypeID start at 0 until an administrator level is assigned.
			this._rank=0;
			this._regIP=string.Empty;
			this._truePwd=string.Empty;
			this._typeID=0;
			this._userName=string.Empty;
			this._userPwd=string.Empty;
            // Power starts empty, so a new administrator has no permissions listed.
            this._power = string.Empty;

		}
		#endregion

		#region 属性

		/// <summary>
		/// 这是Entity属性，对应字段[SystemAdmin.ID]
		/// </summary>
	 private int _id;
		public virtual int ID 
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
		/// 这是Entity属性，对应字段[SystemAdmin.Version]
		/// </summary>
	 private int _version;
		public virtual int Version 
		{
			get
			{
				return _version;
			}
			set
			{
				_version = value;
			}
		}

		/// <summary>
		/// 这是Entity属性，对应字段[SystemAdmin.UserName]
		/// </summary>
		private string _userName;
		public virtual string UserName 
		{
			get
			{
				return _userName;
			}
			set
			{
				_userName = value;
			}
		}

        /// <summary>
        /// 这是Entity属性，对应字段[SystemAdmin.Power]
        /// </summary>
        private string _power;
        /// <summary>
        /// Not virtual, unlike the other properties of this class.
        /// </summary>
        public string Power
        {
            get { return _power; }
            set { _power = value; }
        }


		/// <summary>
		/// 这是Entity属性，对应字段[SystemAdmin.UserPwd]
		/// </summary>
		private string _userPwd;
		/// <summary>
		/// Kept in addition to TruePwd; both start as an empty string.
		/// </summary>
		public virtual string UserPwd 
		{
			get
			{
				return _userPwd;
			}
			set
			{
				_userPwd = value;
			}
		}

		/// <summary>
		/// 这是Entity属性，对应字段[SystemAdmin.TruePwd]
		/// </summary>
		private string _truePwd;
		public virtual string TruePwd 
		{
			get
			{
				return _truePwd;
			}
			set
			{
				_truePwd = value;
			}
		}

		/// <summary>
		/// 这是Entity属性，对应字段[SystemAdmin.TypeID]
		/// </summary>
	 private int _typeID;
		public virtual int TypeID 
		{
			get
			{
				return _typeID;
			}
			set
			{
				_typeID = value;
			}
		}

		/// <summary>
		/// 这是Entity属性，对应字段[SystemAdmin.Rank]
		/// </summary>
	 private int _rank;
		public virtual int Rank 
		{
			get
			{
				return _rank;
			}
			set
			{
				_rank = value;
			}
		}

		/// <summary>
		/// 这是Entity属性，对应字段[SystemAdmin.Addtime]
		/// </summary>
	 private DateTime _addtime;
		public virtual DateTime Addtime 
		{
			get
			{
				return _addtime;
			}
			set
			{
				_addtime = value;
			}
		}

		/// <summary>
		/// 这是Entity属性，对应字段[SystemAdmin.RegIP]
		/// </summary>
		private string _regIP;
		public virtual string RegIP 
		{
			get
			{
				return _regIP;
			}
			set
			{
				_regIP = value;
			}
		}

		/// <summary>
		/// 这是Entity属性，对应字段[SystemAdmin.LastLoginTime]
		/// </summary>
	 private DateTime _lastLoginTime;
		/// <summary>
		/// Starts equal to Addtime until the first login updates it.
		/// </summary>
		public virtual DateTime LastLoginTime 
		{
			get
			{
				return _lastLoginTime;
			}
			set
			{
				_lastLoginTime = value;
			}
		}

		/// <summary>
		/// 这是Entity属性，对应字段[SystemAdmin.IsDel]
		/// </summary>
	 private bool _isDel;
		/// <summary>
		/// Soft delete flag; the row stays stored and lists must filter on it.
		/// </summary>
		public virtual bool IsDel 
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


		#endregion
	}
}
