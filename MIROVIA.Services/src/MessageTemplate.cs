/*
 * Loads one message template from an XML file by its numeric ID. The caller sets FliePath and ID
 * first, then calls GetDetail, which scans the MessageTemplate elements in the file. It copies the
 * info, title, content and isClose children of the first one whose id matches into fields. Those
 * fields are exposed through read-only properties. Until a match is found, the properties keep
 * their constructor defaults of empty strings and false.
 */
using System.Xml;
using System.Xml.XPath;

namespace MIROVIA.Services
{
    /// <summary>
    /// 消息模板
    /// </summary>
    public class MessageTemplate
    {
        private string _filePath;
        private int _id;
        private string _info;
        private string _title;
        private string _content;
        private bool _isclose;
        public MessageTemplate()
        {
            this._filePath = string.Empty;
            this._id = 0;
            this._info = string.Empty;
            this._title = string.Empty;
            this._content = string.Empty;
            this._isclose = false;
        }
        /// <summary>
        /// 存放模板的xml文件位置
        /// </summary>
        public string FliePath
        {
            set
            {
                this._filePath = value;
            }
            get
            {
                return this._filePath;
            }
        }
        /// <summary>
        /// 消息模板ID
        /// </summary>
        public int ID
        {
            set
            {
                this._id = value;
            }
            get
            {
                return this._id;
            }
        }
        public string Info
        {
            get
            {
                return this._info;
            }
        }
        public string Title
        {
            get
            {
                return this._title;
            }
        }
        /// <summary>
        /// 消息内容模板
        /// </summary>
        public string Content
        {
            get
            {
                return this._content;
            }
        }
        /// <summary>
        /// 消息模板是否失效
        /// </summary>
        public bool IsClose
        {
            get
            {
                return this._isclose;
            }
        }

        /// <summary>
        /// 根据ID取指定的模板
        /// </summary>
        /// <returns></returns>
        public bool GetDetail()
        {
            // IDs below 1 and an empty or null path return false before the file is opened,
            // leaving the loaded fields untouched.
            if (this._id < 1)
            {
                return false;
            }
            if (string.IsNullOrEmpty(this._filePath))
            {
                return false;
            }
            int templateID = 0;
            bool isClosed = false;
            bool result = false;

            System.Xml.XmlDocument xdoc = new System.Xml.XmlDocument();
            // Without a resolver, the document loader does not fetch external DTDs or entities
            // that the file refers to.
            xdoc.XmlResolver = null;
            // A missing file or malformed XML throws from here instead of producing a false
            // result.
            xdoc.Load(this._filePath);
            System.Xml.XmlNodeList nodeList = xdoc.GetElementsByTagName("MessageTemplate");
            foreach (System.Xml.XmlNode node in nodeList)
            {
                // An id whose text is not an integer is skipped, and the break below makes the
                // first matching element win when IDs repeat.
                if (node.Name == "MessageTemplate" && int.TryParse(node.SelectSingleNode("id").InnerText, out templateID) && templateID == this._id)
                {
                    this._info = node.SelectSingleNode("info").InnerText;
                    this._title = node.SelectSingleNode("title").InnerText;
                    this._content = node.SelectSingleNode("content").InnerText;
                    // Any isClose text other than "true" or "false", ignoring case, reads as not
                    // closed, so "1" gives false.
                    this._isclose = bool.TryParse(node.SelectSingleNode("isClose").InnerText, out isClosed) ? isClosed : false;
                    result = true;
                    break;
                }
            }
            // When no element matched, this returns false and any values loaded by an earlier call
            // remain in the properties.
            return result;
        }

    }
}
