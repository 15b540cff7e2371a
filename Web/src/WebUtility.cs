/*
 * Writes GoogleSitemaps.xml at the application root, listing the site's .aspx and .html pages plus
 * one entry per news item. BuildGoogleSitemap opens the writer and writes the urlset root. It then
 * calls showfiles and ShowNews with the application base directory, and both append url elements
 * to the same writer before the root and the file are closed. Each url gets a loc built from the
 * WebSiteUrl app setting plus a path relative to the base directory, a lastmod date, changefreq
 * always and priority 0.8. The top method returns false on any exception it catches, while the two
 * helpers catch their own.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Configuration;

namespace Web
{
    public class WebUtility
    {
        /// <summary>
        /// 生成GoogleSitemaps
        /// </summary>
        public static bool BuildGoogleSitemap()
        {
            try
            {
                // The base directory is both where the file walk starts and the prefix stripped
                // from each directory path to form the URL path.
                string strTopDir = AppDomain.CurrentDomain.BaseDirectory;
                XmlTextWriter Writer = new XmlTextWriter(System.Web.HttpContext.Current.Server.MapPath("~/GoogleSitemaps.xml"), System.Text.Encoding.UTF8);
                Writer.Formatting = Formatting.Indented;
                Writer.WriteStartDocument();
                Writer.WriteStartElement("urlset", "http://www.google.com/schemas/sitemap/0.84");
                //写入类别文件
                showfiles(strTopDir, Writer);
                //写入资讯页面
                ShowNews(strTopDir, Writer);

                Writer.WriteEndElement();
                Writer.WriteEndDocument();
                Writer.Close();
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions thrown inside showfiles or ShowNews are caught there, so only
                // failures outside those calls reach this catch and return false.
                return false;
            }
        }

        //写入类别文件
        public static void showfiles(string dirpath, XmlTextWriter Writer)
        {
            // An exception in one directory, including a missing WebSiteUrl setting, ends this
            // call. The rest of that directory and its unvisited subdirectories are then left out,
            // while the caller carries on.
            try
            {
                DirectoryInfo dirinfo = new DirectoryInfo(dirpath);
                // A file is skipped when its name contains .aspx. or .html. (code-behind files
                // such as Page.aspx.cs) or when its directory path contains any listed folder
                // name. The test is by substring, so member also matches smember or any path
                // containing it.
                foreach (FileInfo file in dirinfo.GetFiles())
                {
                    //只处理ASPX和HTML文件
                    if (file.Name.ToLower().IndexOf(".aspx.") <= -1 && file.Name.ToLower().IndexOf(".html.") <= -1 && file.DirectoryName.ToLower().IndexOf("fckeditor") <= -1 && file.DirectoryName.ToLower().IndexOf("adminsite") <= -1 && file.DirectoryName.ToLower().IndexOf("ajax") <= -1 && file.DirectoryName.ToLower().IndexOf("member") <= -1 && file.DirectoryName.ToLower().IndexOf("smember") <= -1 && file.DirectoryName.ToLower().IndexOf("help") <= -1 && file.DirectoryName.ToLower().IndexOf("aspnet_client") <= -1)
                    {
                        // Only names containing .aspx or .html pass, so .htm files and other types
                        // are not listed.
                        if (file.Name.ToLower().IndexOf(".aspx") > -1 || file.Name.ToLower().IndexOf(".html") > -1)
                        {
                            #region 写入文件，利用XmlTextWriter类来操作XML文件
                            // Example: with base directory C:\site\, a file in C:\site\a\b gives
                            // path a\b and the builder becomes /a/b/x.aspx. For the base directory
                            // itself, path is empty, and //x.aspx is reduced to /x.aspx.
                            string path = dirinfo.FullName.Replace(AppDomain.CurrentDomain.BaseDirectory, "");

                            Writer.WriteStartElement("url");
                            Writer.WriteStartElement("loc");
                            StringBuilder strloc = new StringBuilder("/" + path + "/" + file.Name);
                            strloc.Replace("//", "/").Replace(@"\", "/");
                            Writer.WriteString(ConfigurationManager.AppSettings["WebSiteUrl"].ToString() + strloc.ToString());
                            Writer.WriteEndElement();
                            Writer.WriteStartElement("lastmod");
                            // lastmod is the file's last write date, whereas ShowNews uses the
                            // current date.
                            Writer.WriteString(string.Format("{0:yyyy-MM-dd}", file.LastWriteTime));
                            Writer.WriteEndElement();
                            Writer.WriteStartElement("changefreq");
                            Writer.WriteString("always");
                            Writer.WriteEndElement();
                            Writer.WriteStartElement("priority");
                            Writer.WriteString("0.8");
                            Writer.WriteEndElement();
                            Writer.WriteEndElement();
                            #endregion
                        }
                    }
                }

                //递归添加子目录
                foreach (DirectoryInfo dir in dirinfo.GetDirectories())
                {
                    // Recursion enters every subdirectory, including excluded ones, because
                    // exclusion is tested per file.
                    showfiles(dir.FullName, Writer);
                }
            }
            catch (Exception ex)
            {
            }
        }

        //写入资讯页面
        public static void ShowNews(string dirpath, XmlTextWriter Writer)
        {
            try
            {
                // The directory is used only for its path; given the base directory, the path is
                // empty, so each loc ends in /News_ followed by the news ID and .htm.
                DirectoryInfo dirinfo = new DirectoryInfo(dirpath);

                //资讯页面
                System.Collections.IList newsList = MIROVIA.Services.NewsService.Instance().GetAllNews();

                // A null list adds no entries.
                if (newsList != null)
                {
                    foreach (DomainModel.Entities.News news in newsList)
                    {
                        #region 写入文件，利用XmlTextWriter类来操作XML文件

                        string path = dirinfo.FullName.Replace(AppDomain.CurrentDomain.BaseDirectory, "");

                        Writer.WriteStartElement("url");
                        Writer.WriteStartElement("loc");
                        StringBuilder strloc = new StringBuilder("/" + path + "/News_" + news.ID.ToString() + ".htm");
                        strloc.Replace("//", "/").Replace(@"\", "/");
                        Writer.WriteString(ConfigurationManager.AppSettings["WebSiteUrl"].ToString() + strloc.ToString());
                        Writer.WriteEndElement();
                        Writer.WriteStartElement("lastmod");
                        // Every news entry gets today's date as lastmod, so the value changes on
                        // each rebuild.
                        Writer.WriteString(string.Format("{0:yyyy-MM-dd}", System.DateTime.Now));
                        Writer.WriteEndElement();
                        Writer.WriteStartElement("changefreq");
                        Writer.WriteString("always");
                        Writer.WriteEndElement();
                        Writer.WriteStartElement("priority");
                        Writer.WriteString("0.8");
                        Writer.WriteEndElement();
                        Writer.WriteEndElement();
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }
    }
}
