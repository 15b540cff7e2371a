/*
 * Builds a sitemap in Baidu's bbs_sitemap schema and saves it as sitemap_baidu.xml in the site
 * root. toBaiDuXml1 writes a header of site URL, contact, update period, current time and site
 * name, then appends one item per qualifying page file through BindFiles and one per news article
 * through BindNews. toBaiDuXml wraps it and reports failure as false. Both static methods use
 * HttpContext.Current, so they must run during a request.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Utility;
using System.Xml;
using System.IO;

namespace Web
{
    public partial class setSEXml : System.Web.UI.UserControl 
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Returns true once the file is saved; any exception, such as a missing WebSiteUrl setting
        /// or a failed save, is swallowed and reported as false.
        /// </summary>
        public static bool toBaiDuXml()
        {
            try
            {
                toBaiDuXml1();
                return true;
            }
            catch (Exception ex)
            { 
                return false; 
            }
        }
        public static void toBaiDuXml1()
        {
            XmlDocument doc = new XmlDocument();
            XmlDeclaration decl = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
            doc.AppendChild(decl);

            XmlElement document = doc.CreateElement("document");
            document.SetAttribute("xmlns:bbs", "http://www.baidu.com/search/bbs_sitemap.xsd");
            doc.AppendChild(document);
            // Selects the document element just appended, which becomes the parent of every header
            // element and item.
            XmlNode root = doc.SelectSingleNode("document");

            XmlElement element_webSite = doc.CreateElement("webSite");
            element_webSite.InnerText = System.Configuration.ConfigurationManager.AppSettings["WebSiteUrl"].ToString();
            root.AppendChild(element_webSite);
            XmlElement element_webMaster = doc.CreateElement("webMaster");
            element_webMaster.InnerText = "webmaster@site.example";
            root.AppendChild(element_webMaster);

            XmlElement element_updatePeri = doc.CreateElement("updatePeri");
            element_updatePeri.InnerText = "1000";//子元素结点 
            root.AppendChild(element_updatePeri);

            XmlElement element_updatetime = doc.CreateElement("updatetime");
            // The timestamp is formatted with the current culture, so its text depends on the
            // server's settings.
            element_updatetime.InnerText = DateTime.Now.ToString();
            root.AppendChild(element_updatetime);

            XmlElement element_version = doc.CreateElement("version");
            element_version.InnerText = "资深家教网";
            root.AppendChild(element_version);

            BindFiles(doc, root);

            // Every article returned is listed; BindNews does no filtering.
            IList lists= MIROVIA.Services.NewsService.Instance().GetAllNews();
            BindNews(lists, doc, root);

            doc.Save(HttpContext.Current.Server.MapPath("~/sitemap_baidu.xml"));
        }
        /// <summary>
        /// 绑定新闻
        /// </summary>
        private static void BindNews(IList lists, XmlDocument xmlDoc, XmlNode root)
        {
            // Each element is cast to News, so a list holding anything else throws and the save
            // never happens.
            foreach (DomainModel.Entities.News news in lists)
            {
                string id = news.ID.ToString();
                string itemTitle = news.Title.ToString();
                string itemContent = Utility.Utility.LeftStr(news.NewsContent, 100);
                string itemTime = news.AddTime.ToShortDateString();
                string author = "资深家教网";
                XmlElement element_item = xmlDoc.CreateElement("item");
                root.AppendChild(element_item);

                XmlElement element_itemlink = xmlDoc.CreateElement("link");
                // Builds WebSiteUrl followed by "/News_", the ID and ".htm"; an article with ID 7
                // links to ".../News_7.htm".
                element_itemlink.InnerText = string.Format("{0}/News_{1}.htm", ConfigurationManager.AppSettings["WebSiteUrl"].ToString(), id);
                element_item.AppendChild(element_itemlink);

                XmlElement element_itemTitle = xmlDoc.CreateElement("title");
                element_itemTitle.InnerText = itemTitle;
                element_item.AppendChild(element_itemTitle);

                XmlElement element_itemliText = xmlDoc.CreateElement("text");
                element_itemliText.InnerText = itemContent;
                element_item.AppendChild(element_itemliText);

                XmlElement element_author = xmlDoc.CreateElement("author");
                element_author.InnerText = author;
                element_item.AppendChild(element_author);

                XmlElement element_pubDate = xmlDoc.CreateElement("pubDate");
                element_pubDate.InnerText = itemTime;
                element_item.AppendChild(element_pubDate);
            }
        }
        /// <summary>
        /// 绑定项目
        /// </summary>
        private static void BindFiles(XmlDocument xmlDoc, XmlNode root)
        {
            // The empty catch keeps the file items already appended, so the sitemap is still saved
            // with the news items.
            try
            {
                string Dir = AppDomain.CurrentDomain.BaseDirectory;
                DirectoryInfo dir = new DirectoryInfo(Dir);
                // GetFiles lists only the base directory itself, not its subfolders, so every
                // DirectoryName tested below is the base directory path.
                foreach (System.IO.FileInfo fInfo in dir.GetFiles())
                {
                    #region
                    // Names containing ".aspx." or ".html." are skipped, so "Default.aspx.cs" is
                    // excluded while "Default.aspx" passes to the next check.
                    if (fInfo.Name.ToLower().IndexOf(".aspx.") <= -1 && fInfo.Name.ToLower().IndexOf(".html.") <= -1
                            && fInfo.DirectoryName.ToLower().IndexOf("fckeditor") <= -1 && fInfo.DirectoryName.ToLower().IndexOf("adminsite") <= -1 && fInfo.DirectoryName.ToLower().IndexOf("ajax") <= -1
                            && fInfo.DirectoryName.ToLower().IndexOf("member") <= -1 && fInfo.DirectoryName.ToLower().IndexOf("smember") <= -1 && fInfo.DirectoryName.ToLower().IndexOf("help") <= -1
                            && fInfo.DirectoryName.ToLower().IndexOf("aspnet_client") <= -1
                        )
                    {
                        if (fInfo.Name.ToLower().IndexOf(".aspx") > -1 || fInfo.Name.ToLower().IndexOf(".html") > -1)
                        {
                            string folder = dir.FullName.Replace(AppDomain.CurrentDomain.BaseDirectory, "");
                            // With an empty folder this builds "//Default.aspx", which the
                            // replacements reduce to "/Default.aspx"; backslashes also become
                            // forward slashes.
                            StringBuilder sbUrl = new StringBuilder("/" + folder + "/" + fInfo.Name);
                            sbUrl.Replace("//", "/").Replace("\\", "/");

                            // Every page item gets the same site title, keywords setting and
                            // today's date; nothing is read from the page files themselves.
                            string itemTitle = ConfigData.Title.ToString();
                            string keywords = ConfigurationManager.AppSettings["keywords"].ToString();
                            string itemTime = DateTime.Now.ToShortDateString();
                            string author = "资深家教网";

                            XmlElement element_item = xmlDoc.CreateElement("item");
                            root.AppendChild(element_item);

                            XmlElement element_itemlink = xmlDoc.CreateElement("link");
                            // The link is WebSiteUrl followed directly by the normalized path, so
                            // a WebSiteUrl ending in "/" produces a doubled slash.
                            element_itemlink.InnerText = string.Format("{0}", ConfigurationManager.AppSettings["WebSiteUrl"].ToString() + sbUrl);
                            element_item.AppendChild(element_itemlink);

                            XmlElement element_itemTitle = xmlDoc.CreateElement("title");
                            element_itemTitle.InnerText = itemTitle;
                            element_item.AppendChild(element_itemTitle);

                            XmlElement element_keywords = xmlDoc.CreateElement("keywords");
                            element_keywords.InnerText = keywords;
                            element_item.AppendChild(element_keywords);

                            XmlElement element_author = xmlDoc.CreateElement("author");
                            element_author.InnerText = author;
                            element_item.AppendChild(element_author);

                            XmlElement element_pubDate = xmlDoc.CreateElement("pubDate");
                            element_pubDate.InnerText = itemTime;
                            element_item.AppendChild(element_pubDate);
                        }
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                
            }
        }
    }
}
