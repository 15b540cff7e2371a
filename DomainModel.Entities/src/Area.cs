/*
 * Holds one area record as a plain mutable object with a row ID, an area number, a name and a
 * Father number. Every value is read and written through get/set properties that do no checks.
 */
using System;

namespace DomainModel.Entities
{
    public class Area
    {

        private Int32 _ID;
        private Int32 _AreaID;
        private String _AreaName;
        private Int32 _Father;

        public Area()
        {
            // ID is left at its default 0, AreaID and Father start at 0, and AreaName starts as an
            // empty string rather than null.
            _AreaID = 0;
            _AreaName = String.Empty;
            _Father = 0;
        }

        /// <summary>
        /// ID is kept apart from AreaID, and nothing in this class ties the two numbers together.
        /// </summary>
        public Int32 ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        ///类别编号 
        /// </summary>
        public Int32 AreaID
        {
            get { return _AreaID; }
            set { _AreaID = value; }
        }
        /// <summary>
        /// 类别名称 
        /// </summary>
        public String AreaName
        {
            get { return _AreaName; }
            set { _AreaName = value; }
        }
        /// <summary>
        /// 父类别：指向它的上一级 
        /// </summary>
        public Int32 Father
        {
            get { return _Father; }
            set { _Father = value; }
        }
    }
}
