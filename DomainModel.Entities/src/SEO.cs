/*
 * Maps a server-side relative page URL to the title, keywords and description for that page. The
 * constructor fills all four strings with empty strings, so a new instance never returns null
 * text, and ID stays 0 until it is assigned.
 */
namespace DomainModel.Entities
{
    /// <summary>
    /// 实体类SEO。
    /// </summary>  
    public class SEO
	{
        public SEO()
        {
            _pageUrl = string.Empty; 
            _title = string.Empty;
            _keyWords = string.Empty;
            _description = string.Empty;           
        }

        #region Fields
        private int _id;
        /// <summary>
        /// Nothing here normalizes case or slashes in the page URL, so a match on PageUrl depends
        /// on callers storing it in one consistent form.
        /// </summary>
        private string _pageUrl;
        private string _title;
        private string _keyWords;
        private string _description;

        /// <summary>
        /// 主键
        /// </summary>
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 服务器端的页面相对url
        /// </summary>
        public string PageUrl
        {
            get { return _pageUrl; }
            set { _pageUrl = value; }
        }

        /// <summary>
        /// 页面标题
        /// </summary>
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        /// <summary>
        /// 关键字
        /// </summary>
        public string KeyWords
        {
            get { return _keyWords; }
            set { _keyWords = value; }
        }

        /// <summary>
        /// 描述
        /// </summary>
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        #endregion
	}
}
