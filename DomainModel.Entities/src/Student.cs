/*
 * Holds one student account: login and real names, password, province and city IDs, contact
 * details, gender, student type, visibility and delete flags, registration IP and creation time,
 * along with a Version value. The constructor draws a new prefixed serial number from the shared
 * generator, sets StudentType.student, and gives every other string an empty value, each location
 * ID 0 and each flag false, so only ID and Version start from their type defaults. Most properties
 * are virtual so a subclass can override them; ID, UserName, RealName, Password and CreateDate are
 * not.
 */
using System;
using MIROVIA.AF.Common;
using MIROVIA.Enums;

namespace DomainModel.Entities
{
	/// <summary>
	/// 实体类Student。
	/// </summary>
	public class Student
	{
		/// <summary>
		/// Every construction calls the generator once, including for instances whose SarialNumber
		/// is overwritten right afterward; keep that in mind before creating Student objects only
		/// to copy values into them.
		/// </summary>
		public Student() 
		{
            // The serial number is the IDType.S member name followed by the generator's next
            // number, so the type of an ID can be read from its prefix.
            _sarialNumber = IDType.S.ToString() + SarialNumberGenerator.Instance().GetSarialNumber();
            _address = string.Empty;
            _CityID = 0;
            _CreateDate = DateTime.Now;
            _email = string.Empty;
            _gender = false;
            _IsDel = false;
            _IsPublic = false;
            _Password = string.Empty;
            _phoneNumber = string.Empty;
            _postCode = string.Empty;
            _provinceID = 0;
            _qqNumber = string.Empty;
            _RealName = string.Empty;
            _registerIP = string.Empty;
            // StudentType.student, shown as 同学, until the caller sets it.
            _StudentType =  StudentType.student;
            _telephoneNumber = string.Empty;
            _UserName = string.Empty;
		}

        /// <summary>
        /// ID is an int kept apart from SarialNumber; the constructor leaves it at 0 until a caller
        /// assigns it.
        /// </summary>
        private int _ID;
        /// <summary>
        /// ID
        /// </summary>
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
		#region Fields

		/// <summary>
		/// Starts at 0, and nothing in this class increments it, so whatever compares or raises
		/// Version lives outside this class.
		/// </summary>
		private int _version;
		
		/// <summary>
		/// 重复提交控制
		/// </summary>
		public virtual int Version
		{
			get { return _version; }
			set{ _version = value; }
		}

        private string _sarialNumber;
        public virtual string SarialNumber
        {
            get { return _sarialNumber; }
            set { _sarialNumber = value; }
        }

        private string _UserName;
        /// <summary>
        /// 姓名

        /// </summary>
        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }

        private string _RealName;
        /// <summary>
        /// RealName
        /// </summary>
        public string RealName
        {
            get { return _RealName; }
            set { _RealName = value; }
        }

        /// <summary>
        /// Password is stored exactly as assigned; this class does no hashing or checking, so the
        /// caller decides what form it holds.
        /// </summary>
        private string _Password;
        /// <summary>
        /// Password
        /// </summary>
        public string Password
        {
            get { return _Password; }
            set { _Password = value; }
        }

        private int _provinceID;
        /// <summary>
        /// 省ID

        /// </summary>
        public  virtual int ProvinceID
        {
            get { return _provinceID; }
            set { _provinceID = value; }
        }

        private int _CityID;
        /// <summary>
        /// 市ID
        /// </summary>
        public virtual int CityID
        {
            get { return _CityID; }
            set { _CityID = value; }
        }

        private string _email;
        /// <summary>
        /// email
        /// </summary>
        public virtual string Email
        {
            get { return _email; }
            set { _email = value; }
        }
        /// <summary>
        /// _address is public, so code can change it directly and bypass the virtual Address
        /// property, including any override of it.
        /// </summary>
        public string _address;
        /// <summary>
        /// Address
        /// </summary>
        public virtual string Address
        {
            get { return _address; }
            set { _address = value; }
        }

        private string _telephoneNumber;
        /// <summary>
        /// 固定电话
        /// </summary>
        public virtual string TelePhoneNumber
        {
            get { return _telephoneNumber; }
            set { _telephoneNumber = value; }
        }

        private string _phoneNumber;
        /// <summary>
        /// 手机
        /// </summary>
        public virtual string PhoneNumber
        {
            get { return _phoneNumber; }
            set { _phoneNumber = value; }
        }

        private string _postCode;
        /// <summary>
        /// postcode
        /// </summary>
        public virtual string Postcode
        {
            get { return _postCode; }
            set { _postCode = value; }
        }

        private string _qqNumber;
        /// <summary>
        /// qq
        /// </summary>
        public virtual string QQNumber
        {
            get { return _qqNumber; }
            set { _qqNumber = value; }
        }

        /// <summary>
        /// The constructor picks false, the 0 case of the mapping noted below.
        /// </summary>
        private bool _gender;
        /// <summary>
        /// 0：男 1:女
        /// </summary>
        public virtual bool Gender
        {
            get { return _gender; }
            set { _gender = value; }
        }

        private StudentType _StudentType;

        /// <summary>
        /// StudentType
        /// </summary>
        public virtual StudentType StudentType
        {
            get { return _StudentType; }
            set { _StudentType = value; }
        }

        /// <summary>
        /// IsPublic starts false here, while StudentOrder's IsPublic starts true; check the default
        /// before carrying an assumption from one entity to the other.
        /// </summary>
        private bool _IsPublic;
        /// <summary>
        /// IsPublic
        /// </summary>
        public virtual bool IsPublic
        {
            get { return _IsPublic; }
            set { _IsPublic = value; }
        }

        private DateTime _CreateDate;
        /// <summary>
        /// CreateDate
        /// </summary>
        public DateTime CreateDate
        {
            get { return _CreateDate; }
            set { _CreateDate = value; }
        }

        /// <summary>
        /// The registration IP is free text, empty until set, with no format check.
        /// </summary>
        private string _registerIP;
        /// <summary>
        /// registerIP
        /// </summary>
        public virtual string RegisterIP
        {
            get { return _registerIP; }
            set { _registerIP = value; }
        }

        private bool _IsDel;
        /// <summary>
        /// _IsDel
        /// </summary>
        public virtual bool IsDel
        {
            get { return _IsDel; }
            set { _IsDel = value; }
        }


		#endregion
	}
}
