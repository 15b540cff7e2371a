/*
 * Wraps one in-memory XmlDocument that the constructor either loads from a file or creates holding
 * only an empty root element, and offers node, attribute and configuration readers over it. The
 * constructor throws when loading or creating fails, while most later methods report failure by
 * returning null, false or an empty list, with the message kept in _lasterror for GetLastError.
 * Lookups go through GetXmlChildNodes, which searches from the document itself when no parent node
 * is given. The config readers turn child nodes into Hashtables keyed by element name or by an
 * "#index#_name" key. Save writes the document and remembers the path for later parameterless
 * saves, and the static helpers open a file and read its configuration in one call.
 */
using System;
using System.Collections;
using System.Linq;

namespace Utility
{
    public class XmlBaseFunc
    {
        /// <summary>
        /// Set to true by the constructor once the document has been loaded or created.
        /// </summary>
        public bool XMLFileOpened = false;

        private System.Xml.XmlDocument _xdoc = null; //XML文档对象
        private System.Xml.XmlNode _root = null; //根结点

        /// <summary>
        /// Target of the parameterless Save; set by the constructor, even when a new document was
        /// created, and by each successful Save(string).
        /// </summary>
        private string _xmlFile = "";	//当前文档
        /// <summary>
        /// Message of the most recent failure; successful calls do not clear it, so it may describe
        /// an earlier call.
        /// </summary>
        private string _lasterror = "";

        // 方法说明：打开一个指定的XML文件，若成功，返回 空字符串
        //           调用格式如：OpenXmlFile("c:\temp.xml")
        private string OpenXmlFile(string sXmlFile)
        {
            // Returns an error message instead of throwing so the constructor can decide what to
            // do; an empty string means success.
            if (Utility.NullToStr(sXmlFile).Trim() == "")
                return "指定要打开的XML文件无效！";

            _xdoc = new System.Xml.XmlDocument();
            // With no resolver, Load does not fetch external DTDs or entities that the file refers
            // to.
            _xdoc.XmlResolver = null;
            _root = null;

            try
            {
                _xdoc.Load(sXmlFile);
                _root = _xdoc.DocumentElement;
                return "";
            }
            catch (Exception e)
            {
                return "XML文件打开失败！" + e.Message;
            }
        }

        // 方法说明：新建空XML文件
        private string NewXmlFile(string rootName)
        {
            if (Utility.NullToStr(rootName).Trim() == "")
                return "指定要新建的XML根结点无效！";

            try
            {
                _xdoc = new System.Xml.XmlDocument();
                // The root name is placed straight into markup, so a name that is not a valid XML
                // name makes LoadXml throw and is reported through the catch. Example: rootName
                // "config" gives <config></config>.
                _xdoc.LoadXml("<" + rootName + "></" + rootName + ">");
                _root = _xdoc.DocumentElement;
            }
            catch (Exception e)
            {
                return "XML文件新建失败！" + e.Message;
            }

            return "";
        }

        // 方法说明：将当前打开的XML文件保存为指定文件
        private string SaveXmlFile(string sXmlFile)
        {
            if (Utility.NullToStr(sXmlFile).Trim() == "")
                return "指定要保存的XML文件无效！";

            try
            {
                _xdoc.Save(sXmlFile);
                return "";
            }
            catch (Exception e)
            {
                return "保存XML文件出错！" + e.Message;
            }
        }

        public string GetLastError()
        {
            return _lasterror;
        }

        // 方法说明：XML文件操作类构造函数, sXmlFile=要打开的文件名， bToNewXmlFile=是否新建XML文档(以sRootName为根结点)
        public XmlBaseFunc(string sXmlFile, bool bToNewXmlFile, string sRootName)
        {
            string serr;
            // When a new document is built, sXmlFile is not read but is still kept as the target
            // of the parameterless Save.
            if (bToNewXmlFile)
            {
                serr = NewXmlFile(sRootName);
            }
            else
            {
                serr = OpenXmlFile(sXmlFile);
            }
            if (serr != "")
            {
                _lasterror = serr;
                // Failure to load or create ends construction: callers get an exception carrying
                // the same message that is stored in _lasterror.
                throw new Exception(serr);
            }
            else
            {
                XMLFileOpened = true;
                _xmlFile = sXmlFile;
            }
        }

        //获得当前XML文档
        public System.Xml.XmlDocument GetXmlDocument()
        {
            return _xdoc;
        }
        //获得当前XML文件的根结点
        public System.Xml.XmlNode GetRootNode()
        {
            return _root;
        }

        //获得指定父结点下指定结点列表, 其中 xPath 为"Name[@属性1='值1' and @属性2='值2']" 的形式
        public System.Xml.XmlNodeList GetXmlChildNodes(System.Xml.XmlNode parentNode, string xPath)
        {
            // An empty xPath returns direct children; with no parent node the document's own
            // children are listed, which can include the XML declaration and comments besides the
            // root element.
            if (Utility.NullToStr(xPath) == "")
            {
                if (parentNode != null)
                    return parentNode.ChildNodes;
                else
                    return _xdoc.ChildNodes;
            }
            else
            {
                // With no parent, the XPath is evaluated from the document node, so a relative
                // path such as "config" matches a root element named config.
                if (parentNode != null)
                    return parentNode.SelectNodes(xPath);
                else
                    return _xdoc.SelectNodes(xPath);
            }
        }

        //设置指定父结点下指定名称的子结点,并返回设定后的子结点，设定失败返回null
        public System.Xml.XmlNode SetXmlChildNode(System.Xml.XmlNode parentNode, string xName, string sInnerText, bool bForceNew)
        {
            System.Xml.XmlNode pnode = null;
            try
            {
                System.Xml.XmlNode snode = null;
                // Unless bForceNew is set, the first node that xName selects under parentNode is
                // reused; otherwise, or when none is found, a new element named xName is created
                // with no namespace.
                if (!bForceNew)
                    snode = parentNode.SelectSingleNode(xName);
                if (snode == null)
                    snode = _xdoc.CreateNode(System.Xml.XmlNodeType.Element, xName, "");

                // Setting InnerText replaces all of the node's content, including child elements,
                // with one text node; the following AppendChild moves a reused child to the end of
                // the parent.
                snode.InnerText = sInnerText;

                //把这个元素作为父元素的子元素添加上去
                parentNode.AppendChild(snode);
                // pnode is set only after the append succeeds, so any exception, including one
                // from a null parentNode, returns null with the message in _lasterror.
                pnode = snode;
            }
            catch (Exception e)
            {
                _lasterror = e.Message;
            }

            return pnode;
        }

        //读取指定结点的指定属性值
        public string GetAttributeValue(System.Xml.XmlNode xmlNode, string sAttributeName)
        {
            if (xmlNode == null) return null;
            if (sAttributeName == null || sAttributeName == "") return null;

            string sValue = null;
            // Attributes are scanned by name, so an absent attribute returns null while a present
            // but empty one returns an empty string.
            for (int i = 0; i < xmlNode.Attributes.Count; i++)
            {
                if (xmlNode.Attributes[i].Name == sAttributeName)
                {
                    sValue = xmlNode.Attributes.GetNamedItem(sAttributeName).Value;
                    break;
                }
            }

            return sValue;
        }

        //设定指定结点的指定属性值
        public bool SetAttributeValue(System.Xml.XmlNode xmlNode, string sAttributeName, string sValue)
        {
            if (xmlNode == null) return false;
            if (sAttributeName == null || sAttributeName == "") return false;

            bool bFound = false;	//是否已存在此属性
            // An existing attribute keeps its position and is overwritten; only a missing one is
            // created.
            for (int i = 0; i < xmlNode.Attributes.Count; i++)
            {
                if (xmlNode.Attributes[i].Name == sAttributeName)
                {
                    xmlNode.Attributes[sAttributeName].Value = sValue;
                    bFound = true;
                    break;
                }
            }
            //不存在此属性就添加
            if (!bFound)
            {
                // The attribute is created by the current document, so xmlNode is expected to
                // belong to that same document for Append to accept it.
                System.Xml.XmlAttribute newAtt = _xdoc.CreateAttribute(sAttributeName);
                newAtt.Value = sValue;
                xmlNode.Attributes.Append(newAtt);
            }

            // True is returned whenever both arguments are present, whether the attribute was
            // updated or added.
            return true;
        }

        //在指定父结点下找出指定名称的子结点，找出所有属性值与指定属性值匹配的结点
        //bValueCaseMatch=属性值是否大小写敏感比较
        private ArrayList GetChildNodesByAttributeValue(System.Xml.XmlNode parentNode, string sChildNodeName, string sAttributeName, string sValue, bool bValueCaseMatch, bool bOnlyGetOne)
        {
            // Both public lookups use this; bOnlyGetOne stops the scan at the first match, so the
            // list then holds at most one node.
            ArrayList alResult = new ArrayList();

            if (sAttributeName == null || sAttributeName == "")
                return alResult;

            // sChildNodeName is passed as the XPath, so with a null parent it is evaluated from
            // the document node as in GetXmlChildNodes.
            System.Xml.XmlNodeList xmlnodes = GetXmlChildNodes(parentNode, sChildNodeName);

            bool bFound;
            for (int k = 0; k < xmlnodes.Count; k++)
            {
                System.Xml.XmlNode x = xmlnodes[k];
                bFound = false;
                for (int i = 0; i < x.Attributes.Count; i++)
                {
                    if (x.Attributes[i].Name == sAttributeName)
                    {
                        if (bValueCaseMatch)
                        {
                            bFound = (x.Attributes.GetNamedItem(sAttributeName).Value == sValue);
                            break;
                        }
                        else
                        {
                            // The case-insensitive compare lowers both sides. Example: with
                            // sibling nodes name="A" and name="a" and sValue "a", this search
                            // returns both, while the case-sensitive one returns only the second.
                            bFound = (x.Attributes.GetNamedItem(sAttributeName).Value.ToLower() == sValue.ToLower());
                            break;
                        }
                    }
                }
                if (bFound)
                {
                    alResult.Add(x);
                    if (bOnlyGetOne)
                        break;
                }
            }

            return alResult;
        }

        //如上，返回所有匹配的结点
        public ArrayList GetChildNodesByAttributeValue(System.Xml.XmlNode parentNode, string sChildNodeName, string sAttributeName, string sValue, bool bValueCaseMatch)
        {
            return GetChildNodesByAttributeValue(parentNode, sChildNodeName, sAttributeName, sValue, bValueCaseMatch, false);
        }

        //在指定父结点下找出指定名称的子结点，找出符合属性值的第一个结点
        //bValueCaseMatch=属性值是否大小写敏感比较
        public System.Xml.XmlNode GetChildNodeByAttributeValue(System.Xml.XmlNode parentNode, string sChildNodeName, string sAttributeName, string sValue, bool bValueCaseMatch)
        {
            // Asks for one match only, so the scan ends at the first node found; null means no
            // node had the attribute with that value.
            ArrayList alResult = GetChildNodesByAttributeValue(parentNode, sChildNodeName, sAttributeName, sValue, bValueCaseMatch, true);
            if (alResult.Count == 0)
            {
                return null;
            }
            else
            {
                return (System.Xml.XmlNode)alResult[0];
            }
        }

        //读取XML文件到数据表
        public System.Data.DataTable ReadXmlFileToDataTable(string sXmlFile)
        {
            if (Utility.NullToStr(sXmlFile).Trim() == "")
            {
                _lasterror = "指定的XML文件无效！";
                return null;
            }

            try
            {
                System.Data.DataSet aDS = new System.Data.DataSet();
                aDS.ReadXml(sXmlFile);
                // Only the first table the DataSet builds from the file is returned; a file that
                // yields no table makes Tables[0] throw, which ends in null with the message in
                // _lasterror.
                return aDS.Tables[0];
            }
            catch (Exception e)
            {
                _lasterror = "读取XML文件到数据表出错！" + e.Message;
                return null;
            }
        }

        //保存数据表到XML文件
        public bool SaveDataTableToXmlFile(System.Data.DataTable dt, string sXmlFile)
        {
            if (dt == null)
            {
                _lasterror = "要保存的DataTable无效！";
                return false;
            }

            if (Utility.NullToStr(sXmlFile).Trim() == "")
            {
                _lasterror = "指定的XML文件无效！";
                return false;
            }

            try
            {
                System.Data.DataSet aDS = new System.Data.DataSet();
                // A DataTable can belong to only one DataSet, so a copy is added: a table read from
                // a file, or saved before, already has one.
                aDS.Tables.Add(dt.Copy());
                // WriteSchema puts the table's schema in the file ahead of the rows, so ReadXml
                // can rebuild the column types when the file is read back.
                aDS.WriteXml(sXmlFile, System.Data.XmlWriteMode.WriteSchema);

                return true;
            }
            catch (Exception e)
            {
                _lasterror = "将数据表保存到XML文件出错！" + e.Message;
                return false;
            }
        }

        // 方法说明：将当前打开的XML文件保存为指定文件
        public bool Save(string sXmlFile)
        {
            string serr = SaveXmlFile(sXmlFile);
            if (serr != "")
            {
                _lasterror = serr;
                return false;
            }
            else
            {
                // Remembering the path lets a later Save() write to the same file.
                _xmlFile = sXmlFile;
                return true;
            }
        }
        public bool Save()
        {
            // Writes to the path from the constructor or from the last successful Save(string);
            // when that path is empty, SaveXmlFile rejects it and false is returned.
            return Save(_xmlFile);
        }

        //读取配置文件
        public System.Collections.Hashtable ReadConfig(System.Xml.XmlNode parentNode, string xpath)
        {
            // The node whose children are read is, in order: xpath under parentNode, parentNode
            // itself, xpath from the document, or the root element when both are missing. Example:
            // for <cfg><a>1</a><b>2</b></cfg> with no parent or xpath, the result is {a: "1", b:
            // "2"}.
            System.Xml.XmlNode xnParent;
            if (parentNode != null)
            {
                if (Utility.NullToStr(xpath) != "")
                    xnParent = parentNode.SelectSingleNode(xpath);
                else
                    xnParent = parentNode;
            }
            else
            {
                if (Utility.NullToStr(xpath) != "")
                    xnParent = _xdoc.SelectSingleNode(xpath);
                else
                    xnParent = _root;
            }

            System.Xml.XmlNodeList childnodes = GetXmlChildNodes(xnParent, "");
            System.Collections.Hashtable ht = new System.Collections.Hashtable();
            foreach (System.Xml.XmlNode x in childnodes)
            {
                // Of two sibling elements with the same name the last is kept. Comments and text
                // nodes are kept too, under names like "#comment" and "#text".
                ht[x.Name] = x.InnerText;
            }
            return ht;
        }

        //读取配置文件(分组)
        public System.Collections.Hashtable ReadGroupConfig(System.Xml.XmlNode parentNode, string xpath)
        {
            System.Xml.XmlNodeList groupnodes = GetXmlChildNodes(parentNode, xpath);
            System.Collections.Hashtable htGroup = new System.Collections.Hashtable();
            int i = 0;
            foreach (System.Xml.XmlNode x in groupnodes)
            {
                // Hashtable keys have no order, so each group key carries its position and name;
                // two <server> groups become "#0#_server" and "#1#_server" rather than colliding,
                // each holding ReadConfig of that group.
                htGroup.Add("#" + i.ToString() + "#_" + x.Name, ReadConfig(x, ""));
                i += 1;
            }
            return htGroup;
        }

        //读取配置文件(有属性值限制)
        public System.Collections.Hashtable ReadConfigByAttribute(System.Xml.XmlNode parentNode, string xpath, string sRestrictAttrName, string sRestrictAttrValue)
        {
            System.Xml.XmlNode xnParent;
            if (Utility.NullToStr(sRestrictAttrName) != "")
            {
                // With a restricting attribute, the first node matched by xpath whose attribute
                // equals the value, compared case-sensitively, becomes the parent; otherwise the
                // parent is chosen as in ReadConfig.
                xnParent = GetChildNodeByAttributeValue(parentNode, xpath, sRestrictAttrName, sRestrictAttrValue, true);
            }
            else
            {
                if (parentNode != null)
                {
                    if (Utility.NullToStr(xpath) != "")
                        xnParent = parentNode.SelectSingleNode(xpath);
                    else
                        xnParent = parentNode;
                }
                else
                {
                    if (Utility.NullToStr(xpath) != "")
                        xnParent = _xdoc.SelectSingleNode(xpath);
                    else
                        xnParent = _root;
                }
            }

            // Null signals that no node met the restriction or the xpath.
            if (xnParent == null) return null;


            System.Xml.XmlNodeList childnodes = GetXmlChildNodes(xnParent, "");
            System.Collections.Hashtable ht = new System.Collections.Hashtable();
            // The index is raised only for nodes that are not skipped, so keys run "#0#_", "#1#_"
            // and so on without gaps.
            int i = 0;
            foreach (System.Xml.XmlNode x in childnodes)
            {
                // Comments and text nodes have no attributes and are skipped.
                if (x.Attributes == null) continue;
                System.Collections.Hashtable htAttributes = new System.Collections.Hashtable();
                foreach (System.Xml.XmlAttribute attr in x.Attributes)
                {
                    // Attribute names are unique within one element, so Add does not collide here.
                    htAttributes.Add(attr.Name, attr.Value);
                }
                ht.Add("#" + i.ToString() + "#_" + x.Name, htAttributes);
                i += 1;
            }
            return ht;
        }

        //返回所读取的XML文件中的内容，返回的结果是一个HashTable对象（其中key=配置项名称，value=配置项值）
        //读取指定配置文件路径的配置文件
        public static System.Collections.Hashtable ReadConfiguration(string xmlfile, string xpath)
        {
            // Each static helper opens the file anew and reads it in one call; a file that cannot
            // be loaded raises the constructor's exception.
            XmlBaseFunc XMLFunc = new XmlBaseFunc(xmlfile, false, "");
            return XMLFunc.ReadConfig(null, xpath);
        }
        public static System.Collections.Hashtable ReadGroupConfiguration(string xmlfile, string xpath)
        {
            // Returns the groups that xpath selects from the document, keyed as in
            // ReadGroupConfig.
            XmlBaseFunc XMLFunc = new XmlBaseFunc(xmlfile, false, "");
            return XMLFunc.ReadGroupConfig(null, xpath);
        }
        public static System.Collections.Hashtable ReadConfigurationByAttribute(string xmlfile, string xpath, string sRestrictAttrName, string sRestrictAttrValue)
        {
            // Restriction values are matched case-sensitively, as in ReadConfigByAttribute.
            XmlBaseFunc XMLFunc = new XmlBaseFunc(xmlfile, false, "");
            return XMLFunc.ReadConfigByAttribute(null, xpath, sRestrictAttrName, sRestrictAttrValue);
        }
    }

}
