using System;
namespace DomainModel.Entities
{
	/// <summary>
	/// 这是Entity类，对应数据表[NewsKeyword]。
	///</summary>
	public class NewsKeyword
	{
        /// <summary>
        /// 构造函数
        /// </summary>
		public NewsKeyword(){
			// Keyword paired with the link used for it; both start empty.
			this._keyword=string.Empty;
			this._linkUrl=string.Empty;
			this._createDate=DateTime.Now;
		}
		
		/// <summary>
        /// ID
        /// </summary>	
		private int _id;
		/// <summary>
		/// 这是Entity属性，对应字段[NewsKeyword.ID]
		/// </summary>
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
        /// 关键字
        /// </summary>	
		private string _keyword;
		/// <summary>
		/// 这是Entity属性，对应字段[NewsKeyword.Keyword]
		/// </summary>
		public string Keyword
		{
			get
			{
				return _keyword;
			}
			set
			{
				_keyword = value;
			}
		}
		
		/// <summary>
        /// 链接地址
        /// </summary>	
		private string _linkUrl;
		/// <summary>
		/// 这是Entity属性，对应字段[NewsKeyword.LinkUrl]
		/// </summary>
		public string LinkUrl
		{
			// No format check is made on the stored address.
			get
			{
				return _linkUrl;
			}
			set
			{
				_linkUrl = value;
			}
		}
		
		/// <summary>
        /// 创建时间
        /// </summary>	
		private DateTime _createDate;
		/// <summary>
		/// 这是Entity属性，对应字段[NewsKeyword.CreateDate]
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
	}
}
