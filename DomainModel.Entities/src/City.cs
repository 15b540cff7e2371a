/*
 * Entity for one city: two integer ids, a name, a Father value and an open flag, each exposed as a
 * read/write property with no checks.
 */
using System;

namespace DomainModel.Entities
{
    public class City
    {

        private Int32 _ID;
        private Int32 _CityID;
        private String _CityName;
        private Int32 _Father;
        private Boolean _IsOpen;


        /// <summary>
        /// A new City starts closed, with CityID zero and an empty name; ID and Father keep the
        /// Int32 default of zero.
        /// </summary>
        public City()
        {
            _IsOpen = false;
            _CityID = 0;
            _CityName = String.Empty;
        }

        public Int32 ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        public Int32 CityID
        {
            get { return _CityID; }
            set { _CityID = value; }
        }
        public String CityName
        {
            get { return _CityName; }
            set { _CityName = value; }
        }
        public Int32 Father
        {
            get { return _Father; }
            set { _Father = value; }
        }
        public Boolean IsOpen
        {
            get { return _IsOpen; }
            set { _IsOpen = value; }
        }
    }
}
