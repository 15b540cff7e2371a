/*
 * Holds one friendly-link entry: the linked site's name, URL and description, the submitter's name
 * and contact details, a replacement flag, a deleted flag, a rank and a creation time. Only the
 * constructor does any work. It gives every string an empty default instead of null and stamps the
 * creation time. All properties are plain get/set with no validation, so callers can still assign
 * null or any rank.
 */
using System;

namespace DomainModel.Entities
{
    /// <summary>
    /// 友情链接的领域对象
    /// </summary>
    public class Friendlink
    {
        /// <summary>
        /// _id is the only field the constructor leaves alone, so it starts at the default 0.
        /// </summary>
        private Int32 _id;
        private String _webName;
        private String _url;
        private String _title;
        private String _userName;
        private String _Email;
        private String  _QQMsn;
        private String _Tel;
        private Boolean _IsNew;
        private Int32  _Rank ;
        private Boolean _IsDel;
        private DateTime _createdate;
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public Friendlink()
        {
            // DateTime.Now gives local time at the moment of construction, so a new object records
            // when it was built. The CreateDate setter replaces that value with whatever a caller
            // supplies.
            _createdate = System.DateTime.Now;
            _Email = string.Empty;
            _IsDel = false;
            _QQMsn = string.Empty;
            _Rank = 0;
            _Tel = string.Empty;
            _title = string.Empty;
            _url = string.Empty;
            _userName = string.Empty;
            _webName = string.Empty;
            // IsNew defaults to true while IsDel defaults to false, so a freshly built link counts
            // as new and not deleted.
            _IsNew = true;
        }
        #endregion
        #region 公开属性
        /// <summary>
        /// 支持编号
        /// </summary>
        public Int32 ID
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// 网站名
        /// </summary>
        public String WebName
        {
            get { return _webName; }
            set { _webName = value; }
        }
        /// <summary>
        /// Url
        /// </summary>
        public String URL
        {
            get { return _url; }
            set { _url = value; }
        }
        /// <summary>
        /// 说明
        /// </summary>
        public String Title
        {
            get { return _title; }
            set { _title = value; }
        }
        /// <summary>
        /// 客户端用户名
        /// </summary>
        public String UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }
        /// <summary>
        /// Email
        /// </summary>
        public String Email
        {
            // Email, QQMsn and Tel are free-form strings; no format is checked on set.
            get { return _Email; }
            set { _Email = value; }
        }
        /// <summary>
        /// QQMsn
        /// </summary>
        public String QQMsn
        {
            get { return _QQMsn; }
            set { _QQMsn = value; }
        }
        /// <summary>
        /// Tel
        /// </summary>
        public String Tel
        {
            get { return _Tel; }
            set { _Tel = value; }
        }
        /// <summary>
        /// 是否替代原来的
        /// </summary>
        public Boolean IsNew
        {
            get { return _IsNew; }
            set { _IsNew = value; }
        }
        /// <summary>
        /// 相关度
        /// </summary>
        public Int32  Rank 
        {
            // Rank starts at 0 and has no range check, so negative or very large values are kept
            // as given.
            get { return _Rank ; }
            set { _Rank  = value; }
        }

        /// <summary>
        /// 是否删除
        /// </summary>
        public Boolean IsDel
        {
            get { return _IsDel; }
            set { _IsDel = value; }
        }

        /// <summary>
        /// 日期时间
        /// </summary>
        public DateTime CreateDate
        {
            // The getter returns the stamp taken in the constructor unless the setter has
            // overwritten it.
            get { return _createdate; }
            set { _createdate = value; }
        }
        #endregion

    }
}
