/*
 * Holds one cache entry: its key, the stored value and the absolute time after which the entry
 * counts as expired.
 */
namespace MIROVIA.AF.Cache
{
    public class CacheDataStruct
    {
        private string _key;

        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        private object _value;


        public object Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// A value at or before DateTime.Now makes the entry expired.
        /// </summary>
        private System.DateTime _expireTime;


        public System.DateTime ExpireTime
        {
            get { return _expireTime; }
            set { _expireTime = value; }
        }
    }
}
