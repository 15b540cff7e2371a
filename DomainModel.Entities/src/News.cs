using System;
using MIROVIA.AF.Common;
using MIROVIA.Enums;
namespace DomainModel.Entities
{
	/// <summary>
	/// 新闻类
	/// </summary>
	public class News:IHTBase
	{
		#region 构造函数
		/// <summary>
		/// News article; new items start unchecked, not marked best, with Hits at 1.
		/// </summary>
		public News() 
		{
			this._addTime=DateTime.Now;
			this._author=string.Empty;
			this._bestFlag=false;
			// BestFlagTime is nullable but starts at the 1970-1-1 placeholder, not null, meaning
			// never marked as best.
			this._bestFlagTime=DateTime.Parse("1970-1-1");
			this._editor=string.Empty;
			// Counting starts at 1, not 0, so a new article already shows one hit.
			this._hits=1;
			this._isChecked=false;
			this._isDel=false;
			this._newsContent=string.Empty;
			this._title=string.Empty;
			// NewsType.Nomal until a category is set.
			this._type=NewsType.Nomal;
		}
		#endregion
	
		#region 属性

        /// <summary>
        /// 主键id
        /// </summary>
        private int _id;
		public int ID 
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
        /// <summary>
        /// 版本号
        /// </summary>
        private int _version;
		public int Version 
		{
			get
			{
				return _version;
			}
			set
			{
				_version = value;
			}
		}
        /// <summary>
        /// 标志：是否已删除
        /// </summary>
        private bool _isDel;
		public bool IsDel 
		{
			get
			{
				return _isDel;
			}
			set
			{
				_isDel = value;
			}
		}
		/// <summary>
        /// 新闻标题
        /// </summary>
		private string _title;
		public  string Title 
		{
			get
			{
				return _title;
			}
			set
			{
				_title = value;
			}
		}
        /// <summary>
        /// 新闻类型
        /// </summary>
		private NewsType _type;
		public  NewsType Type 
		{
			get
			{
				return _type;
			}
			set
			{
				_type = value;
			}
		}
        /// <summary>
        /// 新闻内容
        /// </summary>
		private string _newsContent;
		public  string NewsContent 
		{
			get
			{
				return _newsContent;
			}
			set
			{
				_newsContent = value;
			}
		}
        /// <summary>
        /// 作者
        /// </summary>
		private string _author;
		public  string Author 
		{
			get
			{
				return _author;
			}
			set
			{
				_author = value;
			}
		}
        /// <summary>
        /// 编辑
        /// </summary>
		private string _editor;
		public  string Editor 
		{
			get
			{
				return _editor;
			}
			set
			{
				_editor = value;
			}
		}
        /// <summary>
        /// 点击率
        /// </summary>
        private int _hits;
		public int Hits 
		{
			get
			{
				return _hits;
			}
			set
			{
				_hits = value;
			}
		}
        /// <summary>
        /// 最佳信息标志
        /// </summary>
        private bool _bestFlag;
		public bool BestFlag 
		{
			get
			{
				return _bestFlag;
			}
			set
			{
				_bestFlag = value;
			}
		}
        /// <summary>
        /// 设为热点的时间
        /// </summary>
        private DateTime? _bestFlagTime;
		public DateTime? BestFlagTime 
		{
			get
			{
				return _bestFlagTime;
			}
			set
			{
				_bestFlagTime = value;
			}
		}
		/// <summary>
        /// 添加时间
        /// </summary>
        private DateTime _addTime;
		public DateTime AddTime 
		{
			get
			{
				return _addTime;
			}
			set
			{
				_addTime = value;
			}
		}
        /// <summary>
        /// 已经审核
        /// </summary>
        private bool _isChecked;
		/// <summary>
		/// False until the item has been reviewed.
		/// </summary>
		public bool IsChecked 
		{
			get
			{
				return _isChecked;
			}
			set
			{
				_isChecked = value;
			}
		}

		#endregion
	}



	
}
