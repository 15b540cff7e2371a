using System;
using MIROVIA.AF.Common;
using MIROVIA.Enums;
namespace DomainModel.Entities
{
	/// <summary>
	/// 这是Entity类，对应数据表[Standing]。
	///</summary>
	public class Standing:IHTBase
	{
		#region 构造函数
		/// <summary>
		/// Lookup row for a teaching position, tied to one TeacherStanding value.
		/// </summary>
		public Standing() 
		{
			this._isDel=false;
			this._orders=0;
			this._StandingName=string.Empty;
			// Starts as TeacherStanding.不限 until the row is linked to a standing.
			this._teacherStanding=TeacherStanding.不限;
		}
		#endregion

		#region 属性

		/// <summary>
		/// 这是Entity属性，对应字段[Standing.ID]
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
		/// 这是Entity属性，对应字段[Standing.Version]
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
		/// 这是Entity属性，对应字段[Standing.StandingName]
		/// </summary>
		private string _StandingName;
		public virtual string StandingName 
		{
			get
			{
				return _StandingName;
			}
			set
			{
				_StandingName = value;
			}
		}

		/// <summary>
		/// 这是Entity属性，对应字段[Standing.TeacherStanding]
		/// </summary>
	 private TeacherStanding _teacherStanding;
		/// <summary>
		/// Same enum type as Teacher.TeacherStanding, linking a row to the teachers who hold that
		/// standing.
		/// </summary>
		public virtual TeacherStanding TeacherStanding 
		{
			get
			{
				return _teacherStanding;
			}
			set
			{
				_teacherStanding = value;
			}
		}

		/// <summary>
		/// 这是Entity属性，对应字段[Standing.Orders]
		/// </summary>
	 private int _orders;
		public virtual int Orders 
		{
			get
			{
				return _orders;
			}
			set
			{
				_orders = value;
			}
		}

		/// <summary>
		/// 这是Entity属性，对应字段[Standing.IsDel]
		/// </summary>
	 private bool _isDel;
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
