using System;
using MIROVIA.AF.Common;
namespace DomainModel.Entities
{
	/// <summary>
	/// 这是Entity类，对应数据表[CanTeachScience]。
	///</summary>
	public class CanTeachScience:IHTBase
	{
		
		#region 构造函数
		/// <summary>
		/// Lookup row for a subject a teacher can teach; the type id links it to a subject group.
		/// </summary>
		public CanTeachScience() 
		{
			this._CanTeachScienceName=string.Empty;
			// 0 means no subject type assigned.
			this._CanTeachScienceTypeID=0;
			this._isDel=false;
			// Orders is the sort position in lists; rows that keep the default of 0 all share the
			// same place.
			this._orders=0;
		}
		#endregion

		#region 属性

		/// <summary>
		/// 这是Entity属性，对应字段[CanTeachScience.ID]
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
		/// 这是Entity属性，对应字段[CanTeachScience.Version]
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
		/// 这是Entity属性，对应字段[CanTeachScience.IsDel]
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

		/// <summary>
		/// 这是Entity属性，对应字段[CanTeachScience.CanTeachScienceName]
		/// </summary>
		private string _CanTeachScienceName;
		/// <summary>
		/// Not virtual, unlike the other properties of this class.
		/// </summary>
		public  string CanTeachScienceName 
		{
			get
			{
				return _CanTeachScienceName;
			}
			set
			{
				_CanTeachScienceName = value;
			}
		}

		/// <summary>
		/// 这是Entity属性，对应字段[CanTeachScience.CanTeachScienceTypeID]
		/// </summary>
	 private int _CanTeachScienceTypeID;
		public virtual int CanTeachScienceTypeID 
		{
			get
			{
				return _CanTeachScienceTypeID;
			}
			set
			{
				_CanTeachScienceTypeID = value;
			}
		}

		/// <summary>
		/// 这是Entity属性，对应字段[CanTeachScience.Orders]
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


		#endregion
	}
}
