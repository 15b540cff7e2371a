using System;
using MIROVIA.AF.Common;
namespace DomainModel.Entities
{
	/// <summary>
	/// 这是Entity类，对应数据表[School]。
	///</summary>
	public class School:IHTBase
	{
		
		#region 构造函数
		/// <summary>
		/// Lookup row for a school, placed by ProvinceID and CityID.
		/// </summary>
		public School() 
		{
			this._cityID=0;
			this._columns=0;
			this._isDel=false;
			this._orders=0;
			// Province and city ids start at 0, meaning no location chosen.
			this._provinceID=0;
			this._schoolName=string.Empty;
		}
		#endregion

		#region 属性

		/// <summary>
		/// 这是Entity属性，对应字段[School.ID]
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
		/// 这是Entity属性，对应字段[School.Version]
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
		/// 这是Entity属性，对应字段[School.SchoolName]
		/// </summary>
		private string _schoolName;
		public virtual string SchoolName 
		{
			get
			{
				return _schoolName;
			}
			set
			{
				_schoolName = value;
			}
		}

		/// <summary>
		/// 这是Entity属性，对应字段[School.ProvinceID]
		/// </summary>
	 private int _provinceID;
		public virtual int ProvinceID 
		{
			get
			{
				return _provinceID;
			}
			set
			{
				_provinceID = value;
			}
		}

		/// <summary>
		/// 这是Entity属性，对应字段[School.CityID]
		/// </summary>
	 private int _cityID;
		public virtual int CityID 
		{
			get
			{
				return _cityID;
			}
			set
			{
				_cityID = value;
			}
		}

		/// <summary>
		/// 这是Entity属性，对应字段[School.Columns]
		/// </summary>
	 private int _columns;
		/// <summary>
		/// Columns starts at 0 like in EducationDegree.
		/// </summary>
		public virtual int Columns 
		{
			get
			{
				return _columns;
			}
			set
			{
				_columns = value;
			}
		}

		/// <summary>
		/// 这是Entity属性，对应字段[School.Orders]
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
		/// 这是Entity属性，对应字段[School.IsDel]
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
