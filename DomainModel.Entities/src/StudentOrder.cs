/*
 * Holds one order posted by a user: the poster's IDs and name, province and city, contact number,
 * grade, subject text, price, address, state flags, close date and an application count, plus an
 * optional linked application object. The constructor draws a new prefixed OrderID from the shared
 * generator, sets every string except ID and UserSarialNumber to empty, takes the current local
 * time for the three time fields and parses CloseDate from a fixed literal. IsReal and IsPublic
 * start true, IsDel starts false, OrderState starts at Nomal and Grade starts at 其它情况; GetCacheKey
 * gives one fixed key.
 */
using System;
using MIROVIA.AF.Common;
using MIROVIA.Enums;
namespace DomainModel.Entities
{
    /// <summary>
    /// 实体类StudentOrder。
    /// </summary>
    public class StudentOrder
    {
        public StudentOrder()
        {
            _Address = string.Empty;
            _CityID = 0;
            // CloseDate is parsed from a fixed literal using the current culture, so a new order
            // holds that date until a real close time is assigned; OrderState is stored separately
            // and does not follow it.
            _CloseDate = DateTime.Parse("1970-1-1");
            // The three timestamps come from separate DateTime.Now calls, so on a new order they
            // can differ by a few ticks; do not rely on them being equal.
            _lastModified = DateTime.Now;
            _refreshTime = DateTime.Now;
            _CreateDate = DateTime.Now;
            _Grade = GradeState.其它情况;
            _OrderState = OrderState.Nomal;
            _IsDel = false;
            _IsReal = true;
            // OrderID is the IDType.O member name followed by the generator's next number. ID
            // is a separate key and starts null.
            _OrderID = IDType.O.ToString() + SarialNumberGenerator.Instance().GetSarialNumber();
            _Others = string.Empty;
            _Price = 0;
            _provinceID = 0;
            _Science = string.Empty;
            _Tel = string.Empty;
            _UserID = string.Empty;
            _UserName = string.Empty;
            // There is no linked application at first; StudentOrderApplication stays null until it
            // is assigned, so code that reads it must check for null.
            _StudentOrderApplication = null;
            // ApplicationCount is stored on its own and is not derived from
            // StudentOrderApplication, so the two can disagree if only one of them is updated.
            _ApplicationCount = 0;
            _ispublic = true;
        }

        #region Fields
        private string _ID;
        /// <summary>
        /// 家长订单ID
        /// </summary>
        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _OrderID;
        /// <summary>
        /// OrderID
        /// </summary>
        public string OrderID
        {
            get { return _OrderID; }
            set { _OrderID = value; }
        }
        /// <summary>
        /// The constructor leaves Version at 0, and this class never changes it.
        /// </summary>
        private int _version;

        /// <summary>
        /// 重复提交控制
        /// </summary>
        public virtual int Version
        {
            get { return _version; }
            set { _version = value; }
        }

        private DateTime _CreateDate;
        /// <summary>
        /// 发布时间
        /// </summary>
        public DateTime CreateDate
        {
            get { return _CreateDate; }
            set { _CreateDate = value; }
        }

        /// <summary>
        /// 最后一次修改的时间，比如统计或者自增时候的时间
        /// </summary>
        protected DateTime _lastModified;
        /// <summary>
        /// 最后一次修改的时间
        /// </summary>
        public DateTime LastModified
        {
            get { return _lastModified; }
            set { _lastModified = value; }
        }

        /// <summary>
        /// 更新时间字段
        /// </summary>
        private DateTime _refreshTime;

        /// <summary>
        /// 更新时间字段
        /// </summary>
        public DateTime RefreshTime
        {
            get { return _refreshTime; }
            set { _refreshTime = value; }
        }

        private string _UserID;
        /// <summary>
        /// UserId

        /// </summary>
        public string UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }

        /// <summary>
        /// _userSarialNumber is not set by the constructor, so UserSarialNumber is null on a new
        /// order while UserID starts empty.
        /// </summary>
        private string _userSarialNumber;
        /// <summary>
        /// 用户的编号
        /// </summary>
        public string UserSarialNumber
        {
            get { return _userSarialNumber; }
            set { _userSarialNumber = value; }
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

        private int _provinceID;

        /// <summary>
        /// Province ID
        /// </summary>
        public virtual int ProvinceID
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

        private bool _IsDel;
        /// <summary>
        /// IsDel
        /// </summary>
        public bool IsDel
        {
            get { return _IsDel; }
            set { _IsDel = value; }
        }

        private string _Tel;
        /// <summary>
        /// Tel
        /// </summary>
        public string Tel
        {
            get { return _Tel; }
            set { _Tel = value; }
        }

        private GradeState _Grade;
        /// <summary>
        /// 年级
        /// </summary>
        public GradeState Grade
        {
            get { return _Grade; }
            set { _Grade = value; }
        }

        /// <summary>
        /// Science and Others are plain strings with no enforced list format, so the separators
        /// inside Others are whatever the caller used.
        /// </summary>
        private string _Science;
        /// <summary>
        /// Science
        /// </summary>
        public string Science
        {
            get { return _Science; }
            set { _Science = value; }
        }

        private string _Others;
        /// <summary>
        /// Others
        ///  语文,数学,英文,物理,等等 
        /// </summary>
        public string Others
        {
            get { return _Others; }
            set { _Others = value; }
        }

        /// <summary>
        /// Price is a decimal here, unlike the int Price on BaiXing, Com58, GanJi and JianZhi, so
        /// fractional amounts are stored as decimal values without binary rounding.
        /// </summary>
        private decimal _Price;
        /// <summary>
        /// Price
        /// </summary>
        public decimal Price
        {
            get { return _Price; }
            set { _Price = value; }
        }
        private string _Address;
        /// <summary>
        /// Address
        /// </summary>
        public string Address
        {
            get { return _Address; }
            set { _Address = value; }
        }

        private bool _IsReal;
        /// <summary>
        /// 真实的
        /// </summary>
        public bool IsReal
        {
            get { return _IsReal; }
            set { _IsReal = value; }
        }
        /// <summary>
        /// IsPublic starts true here, the opposite of Student.IsPublic's default.
        /// </summary>
        private bool _ispublic;
        /// <summary>
        /// IsPublic
        /// </summary>
        public bool IsPublic
        {
            get { return _ispublic; }
            set { _ispublic = value; }
        }

        private OrderState _OrderState;
        /// <summary>
        /// OrderState
        /// </summary>
        public OrderState OrderState
        {
            get { return _OrderState; }
            set { _OrderState = value; }
        }

        private DateTime _CloseDate;
        /// <summary>
        /// CloseDate
        /// </summary>
        public DateTime CloseDate
        {
            get { return _CloseDate; }
            set { _CloseDate = value; }
        }

        /// <summary>
        /// 申诉实体
        /// </summary>
        private StudentOrderApplication _StudentOrderApplication;

        /// <summary>
        /// 申诉实体
        /// </summary>
        public virtual StudentOrderApplication StudentOrderApplication
        {
            get { return _StudentOrderApplication; }
            set { _StudentOrderApplication = value; }
        }

        private int _ApplicationCount;
        /// <summary>
        /// 应聘人数
        /// </summary>
        public virtual int ApplicationCount
        {
            get { return _ApplicationCount; }
            set { _ApplicationCount = value; }
        }


        #endregion

        #region "Cache"
        /// <summary>
        /// Returns the same literal on every call, shared by all orders rather than built from
        /// OrderID or ID.
        /// </summary>
        public static string GetCacheKey()
        {
            return "StudentOrder";
        }
        #endregion
    }
}
