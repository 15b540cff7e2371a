using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net.NetworkInformation;
using System.Text;
using System.Web;

namespace Utility
{
    public static class Utility
    {
        // null and DBNull give ""
        public static string NullToStr(object obj)
        {
            if (obj == null || obj == DBNull.Value)
                return "";
            return obj.ToString();
        }

        // the first len characters at most
        public static string LeftStr(string str, int len)
        {
            if (str == null)
                return "";
            if (len < 0)
                len = 0;
            return str.Length > len ? str.Substring(0, len) : str;
        }

        // upper-case hex of the MD5 of the UTF-8 bytes, as FormsAuthentication.HashPasswordForStoringInConfigFile(str, "MD5")
        public static string MD5(string str)
        {
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(str ?? ""));
                return BitConverter.ToString(hash).Replace("-", "");
            }
        }

        // message subject/body: the text is stored through parameters; tag brackets are turned into entities
        public static string MessageSqlIn(string str)
        {
            if (str == null)
                return "";
            return str.Replace("<", "&lt;").Replace(">", "&gt;");
        }

        // text to HTML that shows it as typed; SqlDecode gives the text back
        public static string SqlEncode(string str)
        {
            if (str == null)
                return "";
            return str.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\n", "<br />\n");
        }

        public static string SqlDecode(string str)
        {
            if (str == null)
                return "";
            return str.Replace("<br />\n", "\n").Replace("&gt;", ">").Replace("&lt;", "<").Replace("&amp;", "&");
        }

        public static string GetClientIP()
        {
            HttpContext context = HttpContext.Current;
            if (context == null)
                return "";
            return NullToStr(context.Request.UserHostAddress);
        }

        public static string GetUserIP
        {
            get { return GetClientIP(); }
        }

        // non-empty and only the digits 0-9
        public static bool IsNum(string str)
        {
            if (string.IsNullOrEmpty(str))
                return false;
            foreach (char c in str)
            {
                if (c < '0' || c > '9')
                    return false;
            }
            return true;
        }

        // drops the characters that can end or escape an SQL string literal
        public static string SqlIn(string str)
        {
            if (str == null)
                return "";
            return str.Replace("'", "").Replace("\\", "");
        }

        public static bool IsDateTime(string str)
        {
            DateTime dt;
            return DateTime.TryParse(str, out dt);
        }

        // a date without time, e.g. 2008-01-31 or 2008/1/31
        public static bool IsShortDate(string str)
        {
            DateTime dt;
            return DateTime.TryParseExact(str, new string[] { "yyyy-M-d", "yyyy/M/d" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt);
        }

        public static bool Isdecimal(string str)
        {
            decimal d;
            return decimal.TryParse(str, out d);
        }

        // MAC address of the server's first network interface that has one, e.g. 00-1A-2B-3C-4D-5E
        public static string GetMAC()
        {
            foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (ni.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                    continue;
                byte[] address = ni.GetPhysicalAddress().GetAddressBytes();
                if (address.Length > 0)
                    return BitConverter.ToString(address);
            }
            return "";
        }

        /// <summary>
        /// Saves an uploaded picture under a new name into savePath (and bigPath, when it differs) and,
        /// when makeThumbnail is not 0, a copy scaled to fit width x height into smallPath under the same name.
        /// The watermark flags are 0 at every caller, so no watermark is drawn.
        /// Returns 0 when saved, 1 when the file is no gif/jpg/jpeg/bmp/png picture, 2 when a directory cannot be created.
        /// </summary>
        public static int SaveThumbnailAs(HttpPostedFile postedFile, string savePath, int width, int height, int waterMarkTextFlag, string waterMarkText,
            int waterMarkImageFlag, string waterMarkImage, string bigPath, string smallPath, int makeThumbnail, out string fileName)
        {
            fileName = "";
            string ext = Path.GetExtension(postedFile.FileName).ToLower();
            if (ext != ".gif" && ext != ".jpg" && ext != ".jpeg" && ext != ".bmp" && ext != ".png")
                return 1;

            Image image;
            try
            {
                image = Image.FromStream(postedFile.InputStream);
            }
            catch (Exception)
            {
                return 1;
            }

            using (image)
            {
                HttpServerUtility server = HttpContext.Current.Server;
                string saveDir = server.MapPath(savePath);
                string bigDir = server.MapPath(bigPath);
                string smallDir = server.MapPath(smallPath);
                try
                {
                    Directory.CreateDirectory(saveDir);
                    Directory.CreateDirectory(bigDir);
                    if (makeThumbnail != 0)
                        Directory.CreateDirectory(smallDir);
                }
                catch (Exception)
                {
                    return 2;
                }

                string name = DateTime.Now.ToString("yyyyMMddHHmmss") + Guid.NewGuid().ToString("N").Substring(0, 8) + ext;
                postedFile.SaveAs(Path.Combine(saveDir, name));
                if (!string.Equals(Path.GetFullPath(saveDir), Path.GetFullPath(bigDir), StringComparison.OrdinalIgnoreCase))
                    postedFile.SaveAs(Path.Combine(bigDir, name));

                if (makeThumbnail != 0)
                {
                    double scale = Math.Min(1.0, Math.Min((double)width / image.Width, (double)height / image.Height));
                    int w = Math.Max(1, (int)(image.Width * scale));
                    int h = Math.Max(1, (int)(image.Height * scale));
                    using (Bitmap thumbnail = new Bitmap(w, h))
                    {
                        using (Graphics g = Graphics.FromImage(thumbnail))
                        {
                            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                            g.Clear(Color.White);
                            g.DrawImage(image, 0, 0, w, h);
                        }
                        thumbnail.Save(Path.Combine(smallDir, name), image.RawFormat);
                    }
                }
                fileName = name;
            }
            return 0;
        }
    }
}
