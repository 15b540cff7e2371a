/*
 * Holds one teacher's application to an order: the order ID, the user ID tied to that order, the
 * applying teacher's number, a user name, a title, content, an agree flag, an application state,
 * the teacher's attestation state, the applicant's IP and two timestamps. The constructor draws a
 * new prefixed SerialNo from the shared generator, gives every other string except ID an empty
 * value, starts IsAgree as true and sets both states to Nomal. StudentOrder can hold one of these
 * through its StudentOrderApplication property, and GetCacheKey supplies one fixed key for all
 * applications.
 */
using System;
using MIROVIA.AF.Common;
using MIROVIA.Enums;
namespace DomainModel.Entities
{
    /// <summary>
    /// 实体类StudentOrderApplication。
    /// </summary>
    public class StudentOrderApplication
    {
        public StudentOrderApplication()
        {
            // _lastModified and _createdate come from separate DateTime.Now reads, so they can
            // differ slightly on a new instance.
            _lastModified = DateTime.Now;
            _content = string.Empty;
            _createdate = DateTime.Now;

            // IsAgree starts true, so a new application reads as agreed until a caller sets it to
            // false.
            _isAgree = true;
            _StudentOrderApplicationState = StudentOrderApplicationState.Nomal;
            _orderid = string.Empty;
            // The prefix is the IDType.SA member name, followed by the generator's
            // next number.
            _serialNo = IDType.SA.ToString() + SarialNumberGenerator.Instance().GetSarialNumber();
            _userID = string.Empty;
            _userName = string.Empty;
            _teacherSerialNo = string.Empty;
            _title = string.Empty;
            _attestationState = AttestationState.Nomal;
            _applicationIP = string.Empty;
        }


        /// <summary>
        /// ID is a string that the constructor leaves null, kept apart from the generated SerialNo,
        /// so a new instance has a serial number but no ID.
        /// </summary>
        string _id;
        /// <summary>
        /// ID
        /// </summary>
        public string ID
        {
            get { return _id; }
            set { _id = value; }
        }


        string _serialNo;
        /// <summary>
        /// 编号
        /// </summary>
        public string SerialNo
        {
            get { return _serialNo; }
            set { _serialNo = value; }
        }

        DateTime _createdate;
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateDate
        {
            get { return _createdate; }
            set { _createdate = value; }
        }
        /// <summary>
        /// OrderID is a plain string link to the order; it starts empty, and nothing here checks
        /// that it matches a StudentOrder's OrderID or ID.
        /// </summary>
        string _orderid;

        public string OrderID
        {
            get { return _orderid; }
            set { _orderid = value; }
        }


        /// <summary>
        /// 申诉家长ID(也就是接受此家长投递订单的教师的ID
        /// </summary>
        string _userID;

        public string UserID
        {
            get { return _userID; }
            set { _userID = value; }
        }

        string _teacherSerialNo;
        /// <summary>
        /// 申请订单的教师的编号
        /// </summary>
        public string TeacherSerialNo
        {
            get { return _teacherSerialNo; }
            set { _teacherSerialNo = value; }
        }
        string _userName;

        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        /// <summary>
        /// 教师认证状态
        /// </summary>
        private AttestationState _attestationState;

        /// <summary>
        /// 教师认证状态
        /// </summary>
        public AttestationState AttestationState
        {
            get { return _attestationState; }
            set { _attestationState = value; }
        }

        string _title;
        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        string _content;
        /// <summary>
        /// 内容
        /// </summary>
        public string Content
        {
            get { return _content; }
            set { _content = value; }
        }

        bool _isAgree;

        public bool IsAgree
        {
            get { return _isAgree; }
            set { _isAgree = value; }
        }
        /// <summary>
        /// Starts at Nomal; the setter accepts any enum value and does no transition checks.
        /// </summary>
        StudentOrderApplicationState _StudentOrderApplicationState;
        /// <summary>
        /// 8000商家2000用户，3000已经处理
        /// </summary>
        public StudentOrderApplicationState StudentOrderApplicationState
        {
            get { return _StudentOrderApplicationState; }
            set { _StudentOrderApplicationState = value; }
        }

        /// <summary>
        /// 最后一次修改的时间，也是点击的时间
        /// </summary>
        protected DateTime _lastModified;
        /// <summary>
        /// 最后一次修改的时间，也是点击的时间
        /// </summary>
        public DateTime LastModified
        {
            get { return _lastModified; }
            set { _lastModified = value; }
        }

        /// <summary>
        /// 申请者的IP地址
        /// </summary>
        private string _applicationIP;

        /// <summary>
        /// 申请者的IP地址
        /// </summary>
        public string ApplicationIP
        {
            get { return _applicationIP; }
            set { _applicationIP = value; }
        }

        #region "Cache"
        /// <summary>
        /// Returns one fixed literal that does not depend on SerialNo or ID, so every application
        /// shares the same key.
        /// </summary>
        public static string GetCacheKey()
        {
            return "StudentOrderApplication";
        }
        #endregion


    }
}
