/*
 * Holds one telephone entry with an image URL, source site, source URL, source key, creation time
 * and an IsOld flag, as plain properties with no constructor.
 */
using System;

namespace DomainModel.Entities
{
    /// <summary>
    /// With no constructor, every string starts null, CreateDate starts as DateTime.MinValue and
    /// IsOld starts false, so readers must handle null strings until a caller fills them.
    /// </summary>
    public class CaiJiTelPhone
    {

        int _id;

        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        string _telPhone;

        public string TelPhone
        {
            get { return _telPhone; }
            set { _telPhone = value; }
        }

        string _telPhoneImgUrl;

        public string TelPhoneImgUrl
        {
            get { return _telPhoneImgUrl; }
            set { _telPhoneImgUrl = value; }
        }
        string _fromWeb;

        public string FromWeb
        {
            get { return _fromWeb; }
            set { _fromWeb = value; }
        }
        string _fromUrl;

        public string FromUrl
        {
            get { return _fromUrl; }
            set { _fromUrl = value; }
        }
        string _fromKey;

        public string FromKey
        {
            get { return _fromKey; }
            set { _fromKey = value; }
        }
        DateTime _createDate;

        public DateTime CreateDate
        {
            get { return _createDate; }
            set { _createDate = value; }
        }
        bool _isOld;

        public bool IsOld
        {
            get { return _isOld; }
            set { _isOld = value; }
        }

    }
}
