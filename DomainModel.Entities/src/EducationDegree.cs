using System;
using MIROVIA.AF.Common;
namespace DomainModel.Entities
{
	/// <summary>
	/// 这是Entity类，对应数据表[EducationDegree]。
	///</summary>
	public class EducationDegree:IHTBase
	{
		
		#region 构造函数
		/// <summary>
		/// Lookup row for an education degree, sorted by Orders.
		/// </summary>
		public EducationDegree() 
		{
			// Columns starts at 0; its meaning is not set by this class.
			this._Columns=0;
			this._educationdegreeName=string.Empty;
			this._isDel=false;
			this._orders=0;
		}
		#endregion

		#region 属性

		/// <summary>
		/// 这是Entity属性，对应字段[EducationDegree.ID]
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
		/// 这是Entity属性，对应字段[EducationDegree.Version]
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
		/// 这是Entity属性，对应字段[EducationDegree.EducationDegreeName]
		/// </summary>
		private string _educationdegreeName;
		/// <summary>
		/// The backing field name uses a lower-case "degree", but the property name is the one used
		/// for mapping.
		/// </summary>
		public virtual string EducationDegreeName 
		{
			get
			{
				return _educationdegreeName;
			}
			set
			{
				_educationdegreeName = value;
			}
		}

		/// <summary>
		/// 这是Entity属性，对应字段[EducationDegree.Columns]
		/// </summary>
	 private int _Columns;
		public virtual int Columns 
		{
			get
			{
				return _Columns;
			}
			set
			{
				_Columns = value;
			}
		}

		/// <summary>
		/// 这是Entity属性，对应字段[EducationDegree.Orders]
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
		/// 这是Entity属性，对应字段[EducationDegree.IsDel]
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
