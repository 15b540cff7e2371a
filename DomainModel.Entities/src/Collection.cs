/*
 * Records one favorite linking two members: the member who saved it (UserID, UserName, UserType)
 * and the member who was saved (the CollectionUser properties), plus a creation time and a delete
 * flag. The constructor gives both sides empty IDs and names and MemberType.S as their type.
 * GetCacheKey returns one fixed string that does not depend on any instance, so every caller gets
 * the same key.
 */
using System;
using MIROVIA.Enums;

namespace DomainModel.Entities
{
    /// <summary>
    ///代表一条收藏
    /// </summary>
    public class Collection
    {
        /// <summary>
        /// ID is a string, unlike the integer IDs of most entities in this namespace, and the
        /// constructor leaves it null.
        /// </summary>
        private string _id;
        public string ID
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

        private string _userID;
        /// <summary>
        /// 主动收藏者的编号
        /// </summary>
        public string UserID
        {
            get
            {
                return _userID;
            }
            set
            {
                _userID = value;
            }
        }

        private string _userName;
        /// <summary>
        /// 主动收藏者姓名/公司名称
        /// </summary>
        public string UserName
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
        /// UserType and CollectionUserType are set independently; nothing here checks that they
        /// match the members behind UserID and CollectionUserID.
        /// </summary>
        private MemberType _userType;
        /// <summary>
        /// 主动收藏者类型
        /// </summary>
        public MemberType UserType
        {
            get
            {
                return _userType;
            }
            set
            {
                _userType = value;
            }
        }

        private string _collectionUserID;
        /// <summary>
        /// 被收藏者的编号
        /// </summary>
        public string CollectionUserID
        {
            get
            {
                return _collectionUserID;
            }
            set
            {
                _collectionUserID = value;
            }
        }
        private string _collectionUserName;
        /// <summary>
        /// 被收藏者的姓名/公司名称
        /// </summary>
        public string CollectionUserName
        {
            get
            {
                return _collectionUserName;
            }
            set
            {
                _collectionUserName = value;
            }
        }

        private MemberType _collectionUserType;
        /// <summary>
        /// 被收藏者类型
        /// </summary>
        public MemberType CollectionUserType
        {
            get
            {
                return _collectionUserType;
            }
            set
            {
                _collectionUserType = value;
            }
        }

        private DateTime _createDate;
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateDate
        {
            get
            {
                return _createDate;
            }
            set
            {
                _createDate = value;
            }
        }

        /// <summary>
        /// Both this initializer and the constructor set false, so a new instance always starts not
        /// deleted.
        /// </summary>
        private bool _isDel = false;
        /// <summary>
        /// 是否是删除的
        /// </summary>
        public bool IsDel
        {
            get { return _isDel; }
            set { _isDel = value; }
        }
        /// <summary>
        /// 实例化一个Collection实例
        /// </summary>
        public Collection()
        {
            _userID = string.Empty;
            _userName = string.Empty;
            _userType = MemberType.S;


            _collectionUserID = string.Empty;
            _collectionUserName = string.Empty;
            _collectionUserType = MemberType.S;

            // Local time taken at construction; assigning CreateDate afterwards replaces it, and
            // nothing here converts it to UTC.
            _createDate = DateTime.Now;
            _isDel = false;
        }

        /// <summary>
        /// Returns the same literal on every call without touching any instance, so all callers
        /// share one key for Collection data.
        /// </summary>
        public static string GetCacheKey()
        {
            return "Collection";
        }
    }
}
