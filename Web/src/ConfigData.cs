/*
 * Reads the site title, keywords and description from appSettings on every access. Keywords and
 * description come back as complete meta tags that pages write into the head.
 */
using System.Configuration;

namespace Web
{
    public class ConfigData
    {
        public static string Title
        {
            get
            { 
                return ConfigurationManager.AppSettings["Title"];
            }
        }

        public static string Keywords
        {
            get 
            {
                // A missing keywords setting concatenates as empty, giving a tag with empty
                // content.
                return "<meta name=\"keywords\" content=\"" + ConfigurationManager.AppSettings["keywords"] + "\" />";
            }
        }

        public static string Description
        {
            get 
            {
                return "<meta name=\"description\" content=\"" + ConfigurationManager.AppSettings["description"] + "\" />";
            }
        }
    }
}
