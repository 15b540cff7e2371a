/*
 * Holds one teaching-location record: an id, a version number, a deleted flag, a name, province
 * and city numbers, a Columns value and a sort order. The class implements IHTBase, and every
 * value goes through a virtual get/set property with no checks, so a subclass can override any of
 * them.
 */
using MIROVIA.AF.Common;
using System;

namespace DomainModel.Entities
{
	/// <summary>
	/// XH_Addr 的领域对象
	/// </summary>
	public class CanTeachAddress : IHTBase
	{
		private int _id;
		private int _version;
		private bool _isDel;
		private string _canTeachAddressName;
		private int _provinceID;
		private int _cityID;
		private int _columns;
		private int _orders;

		/// <summary>
		/// 构造函数
		/// </summary>
		public CanTeachAddress()
		{
			// _id and _version keep their default 0. The rest are set here: the name starts as an
			// empty string rather than null, and IsDel starts false, so a new object is not marked
			// deleted.
			_canTeachAddressName = string.Empty;
			_cityID = 0;
			_columns = 0;
			_isDel = false;
			_orders = 0;
			_provinceID = 0;
		}


		/// <summary>
		/// 可教授地点ID
		/// </summary>
		public virtual int ID
		{
			get { return _id; }
            set { _id = value; }
		}

		/// <summary>
		/// 操作编号
		/// </summary>
		public virtual int Version
		{
			get { return _version; }
			set { _version = value; }
		}

		/// <summary>
		/// 删除
		/// </summary>
		public virtual bool IsDel
		{
			get { return _isDel; }
			set { _isDel = value; }
		}

		/// <summary>
		/// 可教授地点名称
		/// </summary>
		public virtual string CanTeachAddressName
		{
			get { return _canTeachAddressName; }
			set { _canTeachAddressName = value; }
		}

		/// <summary>
		/// 省
		/// </summary>
		public virtual int ProvinceID
		{
			get { return _provinceID; }
			set { _provinceID = value; }
		}

		/// <summary>
		/// 市
		/// </summary>
		public virtual int CityID
		{
			get { return _cityID; }
			set { _cityID = value; }
		}

		/// <summary>
		/// Columns has no rule attached here; it starts at 0 and is stored and returned unchanged.
		/// </summary>
		public virtual int Columns
		{
			get { return _columns; }
			set { _columns = value; }
		}

		/// <summary>
		/// 序号
		/// </summary>
		public virtual int Orders
		{
			// Orders is plain storage; this class neither sorts by it nor keeps it unique.
			get { return _orders; }
			set { _orders = value; }
		}

	}
}
