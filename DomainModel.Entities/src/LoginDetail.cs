using System;
using MIROVIA.Enums;
namespace DomainModel.Entities
{
	/// <summary>
	/// 登录日志
	/// </summary>
	public class LoginDetail
	{
        /// <summary>
        /// 构造函数
        /// </summary>
		public LoginDetail(){
			// Creation time is the moment the entry is built, taken from the local clock.
			this._CreateDate = DateTime.Now;
			// An entry counts as a failed login until IsOk is set to true.
			this._isOk = false;
			// Type starts as MemberType.None until the caller sets the member kind.
			this._type = MemberType.None;
			this._UserName = string.Empty;
		}
		
		#region 属性

        /// <summary>
        /// 主键
        /// </summary>
        private int _id;

		public int ID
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
        /// 类型
        /// </summary>	
		private MemberType _type;

		public MemberType Type
		{
			get
			{
				return _type;
			}
			set
			{
				_type = value;
			}
		}
		
		/// <summary>
        /// 用户名
        /// </summary>	
		private string _UserName;

		public string UserName
		{
			get
			{
				return _UserName;
			}
			set
			{
				_UserName = value;
			}
		}
		
		/// <summary>
        /// 日期
        /// </summary>	
		private DateTime _CreateDate;

		public DateTime CreateDate
		{
			get
			{
				return _CreateDate;
			}
			set
			{
				_CreateDate = value;
			}
		}
		
		/// <summary>
        /// 登录结果
        /// </summary>	
		private bool _isOk;

		public bool IsOk
		{
			get
			{
				return _isOk;
			}
			set
			{
				_isOk = value;
			}
		}
	#endregion
	}
}
