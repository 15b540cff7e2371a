/*
 * Tracks how many times one user's information has been viewed: the viewed user's ID, a running
 * count and the time of the last change. The constructor starts the count at 0 with an empty user
 * ID and the current local time, and GetCacheKey returns one fixed string for all instances.
 */
using System;

namespace DomainModel.Entities
{
    /// <summary>
    /// SeeUserInfoCount
    /// </summary>
    public class SeeUserInfoCount
    {
        #region Fields

        /// <summary>
        /// 无业务含义的主键
        /// </summary>
        private int _ID;

        /// <summary>
        /// 被查看的用户的编号
        /// </summary>
        private string _UserID;

        /// <summary>
        /// 被查看的总次数
        /// </summary>
        private long _seeCount;

        /// <summary>
        /// 最后一次修改的时间，比如统计或者自增时候的时间
        /// </summary>
        private DateTime _lastModified;
        /// <summary>
        /// ID
        /// </summary>
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        /// <summary>
        /// UserID
        /// </summary>
        public string UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }

        /// <summary>
        /// SeeCount
        /// </summary>
        public long SeeCount
        {
            get { return _seeCount; }
            set { _seeCount = value; }
        }

        /// <summary>
        /// LastModified
        /// </summary>
        public DateTime LastModified
        {
            get { return _lastModified; }
            set { _lastModified = value; }
        }

        public SeeUserInfoCount()
        {
            _UserID = string.Empty;
            // SeeCount is a long, so counts beyond int range fit. The class has no increment
            // method, so callers add to it and update LastModified themselves.
            _seeCount = 0;
            _lastModified = DateTime.Now;
        }

        public static string GetCacheKey()
        {
            return "SeeUserInfoCount";
        }
        #endregion
    }
}
