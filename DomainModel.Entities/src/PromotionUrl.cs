using System;

namespace DomainModel.Entities
{
    /// <summary>
    /// No constructor, so Url is null and both dates are DateTime.MinValue until they are set.
    /// </summary>
    public class PromotionUrl
    {
        #region Fields
        /// <summary>
        /// 推广Url编号
        /// </summary>
        private int _id;
        /// <summary>
        /// 具体推广Url
        /// </summary>
        private string _url;
        /// <summary>
        /// 是否已经使用
        /// </summary>
        private bool _isOld;
        /// <summary>
        /// 创建时间
        /// </summary>
        private DateTime _createDate;
        /// <summary>
        /// 采集处理时间
        /// </summary>
        private DateTime _doDate;

        /// <summary>
        /// 推广Url编号
        /// </summary>
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 具体推广Url
        /// </summary>
        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }

        /// <summary>
        /// 是否已经使用
        /// </summary>
        public bool IsOld
        {
            // IsOld marks that this URL has already been used, per the field comment.
            get { return _isOld; }
            set { _isOld = value; }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateDate
        {
            get { return _createDate; }
            set { _createDate = value; }
        }

        /// <summary>
        /// 采集处理时间
        /// </summary>
        public DateTime DoDate
        {
            get { return _doDate; }
            set { _doDate = value; }
        }
        #endregion
    }
}
