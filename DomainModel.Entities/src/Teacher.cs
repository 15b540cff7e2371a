using System;
using MIROVIA.AF.Common;
using MIROVIA.Enums;
namespace DomainModel.Entities
{
	/// <summary>
	/// Plain record for one teacher account; the constructor fills every string with an empty
	/// string and every money field with zero, so readers need no null checks on a freshly built
	/// object.
	/// </summary>
	public class Teacher
    {

        #region 基本属性

        /// <summary>
        /// 教师编号
        /// </summary>
        private string _id;
		/// <summary>
		/// String key, unlike the integer keys of the lookup records; it is not derived from
		/// SarialNumber in this class.
		/// </summary>
		public virtual string ID 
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
        /// 乐观版本号
        /// </summary>
        private int _version;
		/// <summary>
		/// Optimistic version number; a save is expected to fail when the stored value no longer
		/// matches the one read.
		/// </summary>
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
        /// 教师的唯一的序列号
        /// </summary>
        private string _sarialNumber;
		/// <summary>
		/// Set once in the constructor from a per-type prefix plus a generated number, so each new
		/// object takes a fresh value even if it is later overwritten by a loaded row.
		/// </summary>
		public virtual string SarialNumber
		{
			get
			{
				return _sarialNumber;
			}
			set
			{
				_sarialNumber = value;
			}
		}
        /// <summary>
        /// 教师的用户名【必须】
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
        /// 省份id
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
        /// 城市ID
        /// </summary>
        private int _CityID;
		public virtual int CityID
		{
			get
			{
				return _CityID;
			}
			set
			{
				_CityID = value;
			}
		}
        /// <summary>
        /// 登录密码
        /// </summary>
        private string _loginPassword;
		public virtual string LoginPassword
		{
			get
			{
				return _loginPassword;
			}
			set
			{
				_loginPassword = value;
			}
		}
        /// <summary>
        /// 教师资格
        /// </summary>
        private TeacherStanding _teacherStanding;
		/// <summary>
		/// Starts as TeacherStanding.不限 until a qualification is chosen.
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
        /// 邮件
        /// </summary>
        private string _email;
		public virtual string Email
		{
			get
			{
				return _email;
			}
			set
			{
				_email = value;
			}
		}
        /// <summary>
        /// 地址
        /// </summary>
        private string _address;
		public virtual string Address
		{
			get
			{
				return _address;
			}
			set
			{
				_address = value;
			}
		}
        /// <summary>
        /// 固话
        /// </summary>
        private string _telephoneNumber;
		public virtual string TelePhoneNumber
		{
			get
			{
				return _telephoneNumber;
			}
			set
			{
				_telephoneNumber = value;
			}
		}
        /// <summary>
        /// 手机
        /// </summary>
        private string _phoneNumber;
		public virtual string PhoneNumber
		{
			get
			{
				return _phoneNumber;
			}
			set
			{
				_phoneNumber = value;
			}
		}
        /// <summary>
        /// 邮编
        /// </summary>
        private string _postCode;
		public virtual string Postcode
		{
			get
			{
				return _postCode;
			}
			set
			{
				_postCode = value;
			}
		}
        /// <summary>
        /// Q号
        /// </summary>
        private string _qqNumber;
		public virtual string QQNumber
		{
			get
			{
				return _qqNumber;
			}
			set
			{
				_qqNumber = value;
			}
		}
        /// <summary>
        /// 注册日期
        /// </summary>
        private DateTime? _registerDate;
		/// <summary>
		/// Nullable, but the constructor sets it to the time of creation, so it is only null if a
		/// caller clears it.
		/// </summary>
		public virtual DateTime? RegisterDate
		{
			get
			{
				return _registerDate;
			}
			set
			{
				_registerDate = value;
			}
		}
        /// <summary>
        /// 注册IP
        /// </summary>
        private string _registerIP;
		public virtual string RegisterIP
		{
			get
			{
				return _registerIP;
			}
			set
			{
				_registerIP = value;
			}
		}
        /// <summary>
        /// 性别
        /// </summary>
        private bool _gender;
		/// <summary>
		/// A bool with false as the default, so an unset gender cannot be told apart from the value
		/// false.
		/// </summary>
		public virtual bool Gender
		{
			get
			{
				return _gender;
			}
			set
			{
				_gender = value;
			}
		}
        /// <summary>
        /// 生日
        /// </summary>
        private int _birthDay;//年月日
		/// <summary>
		/// Stored as a single integer for year, month and day; 0 means not given.
		/// </summary>
		public virtual int Birthday
		{
			get
			{
				return _birthDay;
			}
			set
			{
				_birthDay = value;
			}
		}
        /// <summary>
        /// 真实姓名
        /// </summary>
        private string _realName;
		public virtual string RealName
		{
			get
			{
				return _realName;
			}
			set
			{
				_realName = value;
			}
		}
        /// <summary>
        /// 相片
        /// </summary>
        private string _Photo;

		public virtual string Photo
		{
			get
			{
				return _Photo;
			}
			set
			{
				_Photo = value;
			}
		}
        /// <summary>
        /// 照片审核状态
        /// </summary>
        private TeacherPhotoState _TeacherPhotoState;
		public virtual TeacherPhotoState TeacherPhotoState
		{
			get
			{
				return _TeacherPhotoState;
			}
			set
			{
				_TeacherPhotoState = value;
			}
		}

        /// <summary>
        /// 认证状态
        /// </summary>
        private AttestationState _AttestationState;
        /// <summary>
        /// Not virtual, unlike most properties here, so a proxy subclass cannot override it.
        /// </summary>
        public AttestationState AttestationState
        {
            get { return _AttestationState; }
            set { _AttestationState = value; }
        }
        /// <summary>
        /// 认证提交时间
        /// </summary>
        private DateTime _AttestationStateCommitDateTime;
        /// <summary>
        /// Defaults to 1970-1-1 rather than a null, so that date stands for "never submitted".
        /// </summary>
        public DateTime AttestationStateCommitDateTime
        {
            get { return _AttestationStateCommitDateTime; }
            set { _AttestationStateCommitDateTime = value; }
        }
        #endregion

        #region 基本信息
        /// <summary>
        /// 证件类型
        /// </summary>
        private IDCardType _idCardType;
		public virtual IDCardType IDCardType
		{
			get
			{
				return _idCardType;
			}
			set
			{
				_idCardType = value;
			}
		}
        /// <summary>
        /// 证件号
        /// </summary>
        private string _idCardNumber;
		public virtual string IDCardNumber
		{
			get
			{
				return _idCardNumber;
			}
			set
			{
				_idCardNumber = value;
			}
		}
        /// <summary>
        /// 照片
        /// </summary>
        private string _idCardPhoto;
        /// <summary>
        /// Not virtual, unlike its neighbouring properties.
        /// </summary>
        public string IDCardPhoto
        {
            get { return _idCardPhoto; }
            set { _idCardPhoto = value; }
        }
        /// <summary>
        /// 籍贯
        /// </summary>
        private int _nativePlace;
		/// <summary>
		/// Defaults to 1, not 0, unlike the other integer ids in this class.
		/// </summary>
		public virtual int NativePlace
		{
			get
			{
				return _nativePlace;
			}
			set
			{
				_nativePlace = value;
			}
		}
        /// <summary>
        /// 职业
        /// </summary>
        private string _profession;
		public virtual string Profession
		{
			get
			{
				return _profession;
			}
			set
			{
				_profession = value;
			}
		}
        /// <summary>
        /// 学历
        /// </summary>
        private string _educationDegree;
		public virtual string EducationDegree
		{
			get
			{
				return _educationDegree;
			}
			set
			{
				_educationDegree = value;
			}
		}
        /// <summary>
        /// 任职形式
        /// </summary>
        private string _Standing;
		public virtual string Standing
		{
			get
			{
				return _Standing;
			}
			set
			{
				_Standing = value;
			}
		}
        /// <summary>
        /// 其他形式
        /// </summary>
        private string _OtherStanding;
		public virtual string OtherStanding
		{
			get
			{
				return _OtherStanding;
			}
			set
			{
				_OtherStanding = value;
			}
		}
        /// <summary>
        /// 任职学校
        /// </summary>
        private string _school;
		public virtual string School
		{
			get
			{
				return _school;
			}
			set
			{
				_school = value;
			}
		}
        /// <summary>
        /// 其他任课学校
        /// </summary>
        private string _AddSchool;
		public virtual string AddSchool
		{
			get
			{
				return _AddSchool;
			}
			set
			{
				_AddSchool = value;
			}
		}

        /// <summary>
        /// 职称
        /// </summary>
        private string _professionalTitle;
		public virtual string ProfessionalTitle
		{
			get
			{
				return _professionalTitle;
			}
			set
			{
				_professionalTitle = value;
			}
		}
        /// <summary>
        /// 教龄
        /// </summary>
        private int _teachingAge;
		public virtual int TeachingAge
		{
			get
			{
				return _teachingAge;
			}
			set
			{
				_teachingAge = value;
			}
		}
        /// <summary>
        /// 最近的一份工作
        /// </summary>
        private string _lastServiceSchool;
		public virtual string LastServiceSchool
		{
			get
			{
				return _lastServiceSchool;
			}
			set
			{
				_lastServiceSchool = value;
			}
		}
        #endregion

        #region 教师资料
        /// <summary>
        /// 教什么科目
        /// </summary>
        private string _teachScience;
		public virtual string TeachScience
		{
			get
			{
				return _teachScience;
			}
			set
			{
				_teachScience = value;
			}
		}
        /// <summary>
        /// 教学学校类别
        /// </summary>
        private string _teachSchoolType;
		public virtual string TeachSchoolType
		{
			get
			{
				return _teachSchoolType;
			}
			set
			{
				_teachSchoolType = value;
			}
		}
        /// <summary>
        /// 家庭住址
        /// </summary>
        private string _liveAddress;
		public virtual string LiveAddress
		{
			get
			{
				return _liveAddress;
			}
			set
			{
				_liveAddress = value;
			}
		}
        /// <summary>
        /// 工作单位
        /// </summary>
        private string _workAddress;
		public virtual string WorkAddress
		{
			get
			{
				return _workAddress;
			}
			set
			{
				_workAddress = value;
			}
		}

        /// <summary>
        /// 擅长的学科
        /// </summary>
        private string _canTeachScience;
		public virtual string CanTeachScience
		{
			get
			{
				return _canTeachScience;
			}
			set
			{
				_canTeachScience = value;
			}
		}

        /// <summary>
        /// 其他擅长学科或技能
        /// </summary>
        private string _othersTeachScience;
		public virtual string OthersTeachScience
		{
			get
			{
				return _othersTeachScience;
			}
			set
			{
				_othersTeachScience = value;
			}
		}

        /// <summary>
        /// 技能证书
        /// </summary>
        private string _certification;
		public virtual string Certification
		{
			get
			{
				return _certification;
			}
			set
			{
				_certification = value;
			}
		}

        /// <summary>
        /// 自我描述
        /// </summary>
        private string _onselfDescription;
		public virtual string OnselfDescription
		{
			get
			{
				return _onselfDescription;
			}
			set
			{
				_onselfDescription = value;
			}
		}

        /// <summary>
        /// 授课地点
        /// </summary>
        private string _canTeachAddress;
		public virtual string CanTeachAddress
		{
			get
			{
				return _canTeachAddress;
			}
			set
			{
				_canTeachAddress = value;
			}
		}

        /// <summary>
        /// 授课地点详细地址
        /// </summary>
        private string _canTeachDetailsAddress;
		public virtual string CanTeachDetailsAddress
		{
			get
			{
				return _canTeachDetailsAddress;
			}
			set
			{
				_canTeachDetailsAddress = value;
			}
		}

        /// <summary>
        /// 教学简历
        /// </summary>
        private string _teachResume;
		public virtual string TeachResume
		{
			get
			{
				return _teachResume;
			}
			set
			{
				_teachResume = value;
			}
		}

        /// <summary>
        /// 要教的学生类型
        /// </summary>
        private string _canTeachType;
		public virtual string CanTeachType
		{
			get
			{
				return _canTeachType;
			}
			set
			{
				_canTeachType = value;
			}
		}
        /// <summary>
        /// 期待薪水
        /// </summary>
        private string _askForMoney;
		/// <summary>
		/// Kept as free text, not a number, so it is not checked as an amount.
		/// </summary>
		public virtual string AskForMoney
		{
			get
			{
				return _askForMoney;
			}
			set
			{
				_askForMoney = value;
			}
		}
        /// <summary>
        /// 简历发布状态
        /// </summary>
        private MIROVIA.Enums.ResumeStatus _resumeStatus;
		public virtual MIROVIA.Enums.ResumeStatus ResumeStatus
		{
			get
			{
				return _resumeStatus;
			}
			set
			{
				_resumeStatus = value;
			}
		}
        /// <summary>
        /// 用户来源
        /// </summary>
        private WhereFromState _whereFrom;
		public virtual WhereFromState WhereFrom
		{
			get
			{
				return _whereFrom;
			}
			set
			{
				_whereFrom = value;
			}
		}
        #endregion

        #region 金额及留存信息

        /// <summary>
        /// 支付密码
        /// </summary>
        private string _payPassword;
		public virtual string PayPassword
		{
			get
			{
				return _payPassword;
			}
			set
			{
				_payPassword = value;
			}
		}
        /// <summary>
        /// 开户行名称
        /// </summary>
        private string _bankName;
		public virtual string BankName
		{
			get
			{
				return _bankName;
			}
			set
			{
				_bankName = value;
			}
		}
        /// <summary>
        /// 开户行支行
        /// </summary>
        private string _bankBranchName;
		public virtual string BankBranchName
		{
			get
			{
				return _bankBranchName;
			}
			set
			{
				_bankBranchName = value;
			}
		}
        /// <summary>
        /// 银行省名
        /// </summary>
        private string _bankProvince;
		public virtual string BankProvince
		{
			get
			{
				return _bankProvince;
			}
			set
			{
				_bankProvince = value;
			}
		}
        /// <summary>
        /// 银行市名
        /// </summary>
        private string _bankCity;
		public virtual string BankCity
		{
			get
			{
				return _bankCity;
			}
			set
			{
				_bankCity = value;
			}
		}
        /// <summary>
        /// 银行区县
        /// </summary>
        private string _bankCounty;
		public virtual string BankCounty
		{
			get
			{
				return _bankCounty;
			}
			set
			{
				_bankCounty = value;
			}
		}
        /// <summary>
        /// 银行卡号
        /// </summary>
        private string _bankCardNumber;
		public virtual string BankCardNumber
		{
			get
			{
				return _bankCardNumber;
			}
			set
			{
				_bankCardNumber = value;
			}
		}
        /// <summary>
        /// 支付信息审核日期
        /// </summary>
        private DateTime? _payInfoDate;
		public virtual DateTime? PayInfoDate
		{
			get
			{
				return _payInfoDate;
			}
			set
			{
				_payInfoDate = value;
			}
		}
        /// <summary>
        /// 支付信息审核IP
        /// </summary>
        private string _payInfoIP;
		public virtual string PayInfoIP
		{
			get
			{
				return _payInfoIP;
			}
			set
			{
				_payInfoIP = value;
			}
		}


        /// <summary>
        /// 账户余额
        /// </summary>
        private decimal? _accountBalance;
		/// <summary>
		/// Nullable, yet the constructor starts it at 0M; code that sums balances should still
		/// allow for null from a stored row.
		/// </summary>
		public virtual decimal? AccountBalance
		{
			get
			{
				return _accountBalance;
			}
			set
			{
				_accountBalance = value;
			}
		}
        /// <summary>
        /// 冻结余额
        /// </summary>
        private decimal? _freezeBalance;
		/// <summary>
		/// Starts at 0M like the other money fields.
		/// </summary>
		public virtual decimal? FreezeBalance
		{
			get
			{
				return _freezeBalance;
			}
			set
			{
				_freezeBalance = value;
			}
		}
        /// <summary>
        /// 总充值超额
        /// </summary>
        private decimal? _chargeAmount;
		public virtual decimal? ChargeAmount
		{
			get
			{
				return _chargeAmount;
			}
			set
			{
				_chargeAmount = value;
			}
		}
        /// <summary>
        /// 累计提现超额
        /// </summary>
        private decimal? _withdrawalAmount;
		/// <summary>
		/// Property name is Withdrawalamount with a lower-case a; callers and mappings must use
		/// that spelling.
		/// </summary>
		public virtual decimal? Withdrawalamount
		{
			get
			{
				return _withdrawalAmount;
			}
			set
			{
				_withdrawalAmount = value;
			}
		}
        /// <summary>
        /// 总佣金
        /// </summary>
        private decimal? _commissionAmount;
		public virtual decimal? CommissionAmount
		{
			get
			{
				return _commissionAmount;
			}
			set
			{
				_commissionAmount = value;
			}
		}
        /// <summary>
        /// 暂停提现标志
        /// </summary>
        private bool _ispausedWithdrawal;
		/// <summary>
		/// All three pause flags start false, so a new account may log in, pay and withdraw.
		/// </summary>
		public virtual bool IsPausedWithdrawal
		{
			get
			{
				return _ispausedWithdrawal;
			}
			set
			{
				_ispausedWithdrawal = value;
			}
		}
        /// <summary>
        /// 暂停登录标志
        /// </summary>
        private bool _isPausedLogin;
		public virtual bool IsPausedLogin
		{
			get
			{
				return _isPausedLogin;
			}
			set
			{
				_isPausedLogin = value;
			}
		}
        /// <summary>
        /// 暂停充值标志
        /// </summary>
        private bool _isPausedPay;
		public virtual bool IsPausedPay
		{
			get
			{
				return _isPausedPay;
			}
			set
			{
				_isPausedPay = value;
			}
		}
        #endregion

        #region 其他信息
        /// <summary>
        /// 修改用户资料管理员
        /// </summary>
        private string _lastEditAdminName;
		public virtual string LastEditAdminName
		{
			get
			{
				return _lastEditAdminName;
			}
			set
			{
				_lastEditAdminName = value;
			}
		}
        /// <summary>
        /// 上一次资料更新日期
        /// </summary>
        private DateTime? _lastEditDate;
		public virtual DateTime? LastEditDate
		{
			get
			{
				return _lastEditDate;
			}
			set
			{
				_lastEditDate = value;
			}
		}
        /// <summary>
        /// 商家ID
        /// </summary>
        private string _businessID;
		public virtual string BusinessId
		{
			get
			{
				return _businessID;
			}
			set
			{
				_businessID = value;
			}
		}
        /// <summary>
        /// 推广者ID
        /// </summary>
        private int _promotionUserid;
		public virtual int PromotionUserID
		{
			get
			{
				return _promotionUserid;
			}
			set
			{
				_promotionUserid = value;
			}
		}
        /// <summary>
        /// 推广者用户名
        /// </summary>
        private string _promotionUserName;
		public virtual string PromotionUserName
		{
			get
			{
				return _promotionUserName;
			}
			set
			{
				_promotionUserName = value;
			}
		}
        /// <summary>
        /// 最近邀请时间
        /// </summary>
        private DateTime? _lastInvitatingDate;
		public virtual DateTime? LastInvitatingDate
		{
			get
			{
				return _lastInvitatingDate;
			}
			set
			{
				_lastInvitatingDate = value;
			}
		}
        /// <summary>
        /// 被邀请者ID
        /// </summary>
        private int _invitatedUserId;
		public virtual int InvitatedUserId
		{
			get
			{
				return _invitatedUserId;
			}
			set
			{
				_invitatedUserId = value;
			}
		}
        /// <summary>
        /// 邀请返点状态
        /// </summary>
        private bool _invitatingState;
		public virtual bool InvitatingState
		{
			get
			{
				return _invitatingState;
			}
			set
			{
				_invitatingState = value;
			}
		}
        /// <summary>
        /// 邀请人数
        /// </summary>
        private int _invitatingNumber;
		public virtual int InvitatingNumber
		{
			get
			{
				return _invitatingNumber;
			}
			set
			{
				_invitatingNumber = value;
			}
		}
        /// <summary>
        /// 会员等级
        /// </summary>
        private UserLevelState _userLevel;
		public virtual UserLevelState UserLevel
		{
			get
			{
				return _userLevel;
			}
			set
			{
				_userLevel = value;
			}
		}
        /// <summary>
        /// 权限设置
        /// </summary>
        private string _power;
		public virtual string Power
		{
			get
			{
				return _power;
			}
			set
			{
				_power = value;
			}
		}

        /// <summary>
        /// 活跃度
        /// </summary>
        private int _activityMark;
		public virtual int ActivityMark
		{
			get
			{
				return _activityMark;
			}
			set
			{
				_activityMark = value;
			}
		}

        /// <summary>
        /// 改资料次数
        /// </summary>
        private int _infoeditNum;
		public virtual int InfoEditNum
		{
			get
			{
				return _infoeditNum;
			}
			set
			{
				_infoeditNum = value;
			}
		}


        /// <summary>
        /// 登陆MAC
        /// </summary>
        private string _loginMac;
		public virtual string LoginMac
		{
			get
			{
				return _loginMac;
			}
			set
			{
				_loginMac = value;
			}
		}

        /// <summary>
        /// 登录IP
        /// </summary>
        public string _loginIP;
		/// <summary>
		/// The backing field _loginIP is public, so it can be changed without going through this
		/// property.
		/// </summary>
		public virtual string LoginIP
		{
			get
			{
				return _loginIP;
			}
			set
			{
				_loginIP = value;
			}
		}

        /// <summary>
        /// 已被删除，但未清理真正从DB中删除
        /// </summary>
        public bool _isDel;
		/// <summary>
		/// Soft delete flag: the row stays in the database until it is purged; queries must filter
		/// on it. Its backing field is also public.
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

        /// <summary>
        /// 最后修改时间
        /// </summary>
        private DateTime _lastModified;
		/// <summary>
		/// Not virtual; set to the time of creation by the constructor.
		/// </summary>
		public DateTime LastModified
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
        /// 登录次数
        /// </summary>
        private long _loginCount;
		/// <summary>
		/// Starts at 1, not 0, so a new account counts as having logged in once.
		/// </summary>
		public long LoginCount
		{
			get
			{
				return _loginCount;
			}
			set
			{
				_loginCount = value;
			}
		}

        #endregion

        #region 构造函数
        /// <summary>
        /// Fills every field with a non-null default so a new teacher can be saved or shown without
        /// null checks.
        /// </summary>
        public Teacher()
        {
            // Prefix IDType.T followed by the generator's next number; this calls the shared
            // generator on every construction, loaded rows included.
            this._sarialNumber = string.Concat(IDType.T, SarialNumberGenerator.Instance()
                							  .GetSarialNumber());
            this._accountBalance = 0M;
            this._activityMark = 0;
            this._address = string.Empty;
            this._AddSchool = string.Empty;
            this._askForMoney = string.Empty;
            this._AttestationState = AttestationState.Nomal;
            // Parsed with the current culture; "1970-1-1" is the placeholder for "not yet
            // submitted".
            this._AttestationStateCommitDateTime = DateTime.Parse("1970-1-1");
            this._bankBranchName = string.Empty;
            this._bankCardNumber = string.Empty;
            this._bankCity = string.Empty;
            this._bankCounty = string.Empty;
            this._bankName = string.Empty;
            this._bankProvince = string.Empty;
            this._birthDay = 0;
            this._businessID = string.Empty;
            this._canTeachAddress = string.Empty;
            this._canTeachDetailsAddress = string.Empty;
            this._canTeachScience = string.Empty;
            this._canTeachType = string.Empty;
            this._certification = string.Empty;
            this._chargeAmount = 0M;
            this._CityID = 0;
            this._commissionAmount = 0M;
            this._educationDegree = string.Empty;
            this._email = string.Empty;
            this._freezeBalance = 0M;
            this._gender = false;
            this._idCardNumber = string.Empty;
            this._idCardPhoto = string.Empty;
            this._idCardType = IDCardType.初始化;
            this._infoeditNum = 0;
            this._invitatedUserId = 0;
            this._invitatingNumber = 0;
            this._invitatingState = false;
            this._isDel = false;
            this._isPausedLogin = false;
            this._isPausedPay = false;
            this._ispausedWithdrawal = false;
            this._lastEditAdminName = string.Empty;
            // Both dates start at the moment of creation, not null, even though the properties
            // allow null.
            this._lastEditDate = DateTime.Now;
            this._lastInvitatingDate = DateTime.Now;
            this._lastServiceSchool = string.Empty;
            this._liveAddress = string.Empty;
            this._loginIP = string.Empty;
            this._loginMac = string.Empty;
            this._loginPassword = string.Empty;
            this._nativePlace = 1;
            this._onselfDescription = string.Empty;
            this._OtherStanding = string.Empty;
            this._othersTeachScience = string.Empty;
            // Same 1970-1-1 placeholder as the attestation date, meaning no payment details
            // reviewed yet.
            this._payInfoDate = DateTime.Parse("1970-1-1");
            this._payInfoIP = string.Empty;
            this._payPassword = string.Empty;
            this._phoneNumber = string.Empty;
            this._Photo = string.Empty;
            this._TeacherPhotoState = TeacherPhotoState.Nomal;
            this._postCode = string.Empty;
            this._power = string.Empty;
            this._profession = string.Empty;
            this._professionalTitle = string.Empty;
            this._promotionUserid = 0;
            this._promotionUserName = string.Empty;
            this._provinceID = 0;
            this._qqNumber = string.Empty;
            this._realName = string.Empty;
            this._registerDate = DateTime.Now;
            this._registerIP = string.Empty;
            this._resumeStatus = ResumeStatus.网站公开简历;
            this._school = string.Empty;
            this._Standing = string.Empty;
            this._teachingAge = 0;
            this._teachResume = string.Empty;
            this._teachSchoolType = string.Empty;
            this._teachScience = string.Empty;
            this._telephoneNumber = string.Empty;
            this._userLevel = UserLevelState.Normal;
            this._userName = string.Empty;
            this._teacherStanding = TeacherStanding.不限;
            // Starts as 其它 rather than google, the enum's zero value.
            this._whereFrom = WhereFromState.其它;
            this._withdrawalAmount = 0M;
            this._workAddress = string.Empty;

            this._lastModified = DateTime.Now;
            this._loginCount = 1L;
        }
        #endregion

        #region Field
        //Default Fields
        public static string GetCacheKey()
        {
            // Fixed cache key shared by all teacher records.
            return "Teacher";
        }
        #endregion

	}
}
