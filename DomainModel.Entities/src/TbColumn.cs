/*
 * Holds one node of a category tree: its ID, name, parent ID, path string, depth, sort order and
 * introduction, all as virtual get/set properties. There is no constructor, so the strings start
 * null and all integers start at 0.
 */
namespace DomainModel.Entities
{
    public class TbColumn
    {
        #region Fields
        private int _columnID;
        private string _columnName;
        /// <summary>
        /// ParentID, ColumnPath and ColumnDepth describe the same position in the tree but are
        /// stored separately. Nothing here keeps them consistent, so code that moves a node has to
        /// update all three.
        /// </summary>
        private int _parentID;
        private string _columnPath;
        private int _columnDepth;
        /// <summary>
        /// This is only a stored sort value; the class does no sorting itself and accepts duplicate
        /// values.
        /// </summary>
        private int _columnOrder;
        private string _columnIntro;

        /// <summary>
        /// 分类ID
        /// </summary>
        public virtual int ColumnID
        {
            get { return _columnID; }
            set { _columnID = value; }
        }

        /// <summary>
        /// 分类名称
        /// </summary>
        public virtual string ColumnName
        {
            get { return _columnName; }
            set { _columnName = value; }
        }

        /// <summary>
        /// 父ID
        /// </summary>
        public virtual int ParentID
        {
            get { return _parentID; }
            set { _parentID = value; }
        }

        /// <summary>
        /// CNode路径
        /// </summary>
        public virtual string ColumnPath
        {
            get { return _columnPath; }
            set { _columnPath = value; }
        }

        /// <summary>
        /// CNode路径深度
        /// </summary>
        public virtual int ColumnDepth
        {
            get { return _columnDepth; }
            set { _columnDepth = value; }
        }

        /// <summary>
        /// 排序
        /// </summary>
        public virtual int ColumnOrder
        {
            get { return _columnOrder; }
            set { _columnOrder = value; }
        }

        /// <summary>
        /// 分类简介
        /// </summary>
        public virtual string ColumnIntro
        {
            get { return _columnIntro; }
            set { _columnIntro = value; }
        }
        #endregion
    }
}
