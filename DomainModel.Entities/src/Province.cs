/*
 * Holds one province record as a plain mutable object with a row ID, a province number, a name and
 * an IsOpen flag, all exposed through get/set properties without checks.
 */
using System;

namespace DomainModel.Entities
{
    public class Province
    {

        private Int32 _ID;
        private Int32 _ProvinceID;
        private String _ProvinceName;
        private Boolean _IsOpen;


        public Province()
        {
            // IsOpen starts false, so a new province counts as not open until set. ID keeps its
            // default 0, and the name starts empty rather than null.
            _IsOpen = false;
            _ProvinceID = 0;
            _ProvinceName = String.Empty;
        }

        public Int32 ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        public Int32 ProvinceID
        {
            get { return _ProvinceID; }
            set { _ProvinceID = value; }
        }
        public String ProvinceName
        {
            get { return _ProvinceName; }
            set { _ProvinceName = value; }
        }
        public Boolean IsOpen
        {
            get { return _IsOpen; }
            set { _IsOpen = value; }
        }
    }
}
