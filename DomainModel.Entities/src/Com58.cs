/*
 * Holds one record with a title, poster name, address, integer price, body text, contact number,
 * two timestamps, a delete flag and a source URL, through plain get/set properties. The
 * constructor fills every string except URL with an empty string and both timestamps with the
 * local time.
 */
using System;
namespace DomainModel.Entities
{
    public class Com58
    {
        public Com58()
        {
            _title = string.Empty;
            _userName = string.Empty;
            _address = string.Empty;
            // Price is an int starting at 0, so fractional amounts cannot be stored and have to be
            // converted by whoever sets it.
            _price = 0;
            _content = string.Empty;
            _telorPhone = string.Empty;
            _createdate = DateTime.Now;
            _lastModified = DateTime.Now;
            _isDel = false;
        }

        int _id;

        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        string _title;

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        string _userName;

        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        string _address;

        public string Address
        {
            get { return _address; }
            set { _address = value; }
        }
        int _price;

        public int Price
        {
            get { return _price; }
            set { _price = value; }
        }
        string _content;

        public string Content
        {
            get { return _content; }
            set { _content = value; }
        }
        string _telorPhone;

        public string TelOrPhone
        {
            get { return _telorPhone; }
            set { _telorPhone = value; }
        }
        DateTime _createdate;

        public DateTime CreateDate
        {
            get { return _createdate; }
            set { _createdate = value; }
        }
        DateTime _lastModified;

        public DateTime LastModified
        {
            get { return _lastModified; }
            set { _lastModified = value; }
        }
        bool _isDel;

        public bool IsDel
        {
            get { return _isDel; }
            set { _isDel = value; }
        }
        /// <summary>
        /// The constructor does not set _url, so URL is null on a new instance while the other
        /// strings are empty; check for null before using it.
        /// </summary>
        string _url;

        public string URL
        {
            get { return _url; }
            set { _url = value; }
        }
    }
}
