/*
 * Pairs an integer ID with a type name; the constructor sets TypeName to an empty string so it is
 * never null on a new instance, while ID stays 0 until assigned.
 */
namespace DomainModel.Entities
{
	/// <summary>
	/// 实体类CanTeachScienceType。
	/// </summary>  
    public class CanTeachScienceType
	{
        public CanTeachScienceType()
        {
            _TypeName = string.Empty;
        }

        private int _id;
        private string _TypeName;

        /// <summary>
        /// ID
        /// </summary>
        public virtual int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// TypeName
        /// </summary>
        public string TypeName
        {
            get { return _TypeName; }
            set { _TypeName = value; }
        }
	}
}
