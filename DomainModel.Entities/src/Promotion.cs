using System;
namespace DomainModel.Entities
{
	/// <summary>
	/// 这是Entity类，对应数据表[Promotion]。
	///</summary>
	public class Promotion
	{
        /// <summary>
        /// 构造函数
        /// </summary>
		public Promotion(){
			// PV starts at 0 and CreateDate at the moment of creation.
			this._pv=0;
			this._promotionUrl=string.Empty;
			this._notes=string.Empty;
			this._createdate=DateTime.Now;
		}
		
		/// <summary>
        /// ID
        /// </summary>	
		private int _id;
		/// <summary>
		/// 这是Entity属性，对应字段[Promotion.ID]
		/// </summary>
		public int ID
		{
			// Integer key; it stays 0 until the row is stored, as this class never assigns it.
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
        /// PromotionUrl
        /// </summary>	
		private string _promotionUrl;
		/// <summary>
		/// 这是Entity属性，对应字段[Promotion.PromotionUrl]
		/// </summary>
		public string PromotionUrl
		{
			get
			{
				return _promotionUrl;
			}
			set
			{
				_promotionUrl = value;
			}
		}
		
		/// <summary>
        /// PV
        /// </summary>	
		private int _pv;
		/// <summary>
		/// 这是Entity属性，对应字段[Promotion.PV]
		/// </summary>
		public int PV
		{
			// Page view count for the promotion link.
			get
			{
				return _pv;
			}
			set
			{
				_pv = value;
			}
		}
		
		/// <summary>
        /// 备注
        /// </summary>	
		private string _notes;
		/// <summary>
		/// 这是Entity属性，对应字段[Promotion.Notes]
		/// </summary>
		public string Notes
		{
			get
			{
				return _notes;
			}
			set
			{
				_notes = value;
			}
		}
		
		/// <summary>
        /// 创建日期
        /// </summary>	
		private DateTime _createdate;
		/// <summary>
		/// 这是Entity属性，对应字段[Promotion.CreateDate]
		/// </summary>
		public DateTime CreateDate
		{
			get
			{
				return _createdate;
			}
			set
			{
				_createdate = value;
			}
		}
	}
}
