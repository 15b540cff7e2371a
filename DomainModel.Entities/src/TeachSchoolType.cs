/*
 * Holds one named school type tied to a province and city, with a sort number, a version and a
 * delete flag, and implements IHTBase. The constructor sets an empty name, zero location IDs, a
 * zero order and IsDel false; ID and Version keep their type default of 0.
 */
using System;
using MIROVIA.AF.Common;
namespace DomainModel.Entities
{
    /// <summary>
    /// 实体类TeachSchoolType。
    /// </summary>
    public class TeachSchoolType : IHTBase
    {
        public TeachSchoolType()
        {
            _CityID = 0;
            _isDel = false;
            _Orders = 0;
            _ProvinceID = 0;
            _TeachSchoolTypeName = string.Empty;
        }
        #region Fields
        private int _id;
		/// <summary>
		/// Version is never changed inside this class; whatever increments or compares it works
		/// outside this class.
		/// </summary>
		private int _version;
		/// <summary>
		/// Only ID, Version and IsDel are virtual, so a subclass can override those three but not
		/// the name, location or order properties.
		/// </summary>
		private bool _isDel;
		private string _TeachSchoolTypeName;
		private int _ProvinceID;
		private int _CityID;
		/// <summary>
		/// Orders is a plain integer for ordering, and duplicate or negative values are accepted.
		/// </summary>
		private int _Orders;
		

        /// <summary>
        /// ID
        /// </summary>
        public virtual int ID
		{
			get { return _id; }
			set{ _id = value; }
		}

		/// <summary>
		/// 版本信息
		/// </summary>
		public virtual int Version
		{
			get { return _version; }
			set{ _version = value; }
		}

		

        /// <summary>
        /// 是否被删除，
        /// </summary>
        public virtual bool IsDel
        {
            get { return _isDel; }
            set { _isDel = value; }
        }
		
		/// <summary>
		/// TeachSchoolTypeName
		/// </summary>
		public  string TeachSchoolTypeName
		{
		    get{ return _TeachSchoolTypeName; }
			set{ _TeachSchoolTypeName = value; }
		}

     
		/// <summary>
		/// 省ID
		/// </summary>
		public  int ProvinceID
		{
		    get{ return _ProvinceID; }
			set{ _ProvinceID = value; }
		}

        /// <summary>
        /// 市ID
        /// </summary>
        public int CityID
		{
		    get{ return _CityID; }
			set{ _CityID = value; }
		}

		/// <summary>
		/// Orders
		/// </summary>
		public  int Orders
		{
		    get{ return _Orders; }
			set{ _Orders = value; }
		}
        #endregion
    }
}
