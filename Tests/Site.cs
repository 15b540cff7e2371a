/*
 * Test-side client for the sites started on the local ports, and for their database. A Site keeps
 * its own cookies, and it keeps the last page it read in Html, so PostBack can copy that page's
 * hidden fields into the next post. The static helpers (InShanghai, NewStudent, NewTeacher) chain
 * these calls to produce a visitor, student or teacher who is already set up and logged in. Form
 * rebuilds the post a browser would send from a page's HTML. Scalar runs one parameterized SQL
 * statement against the test database, for setting up data, checking it and cleaning up
 * afterwards.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using MySqlConnector;
using NUnit.Framework;

namespace Tests
{
    /// <summary>
    /// A person's browser on one of the started sites: keeps cookies, posts forms back with their
    /// hidden ASP.NET fields.
    /// </summary>
    public class Site
    {
        public const string Web = "http://127.0.0.1:8080";
        public const string Admin = "http://127.0.0.1:8081";
        const string Db = "Server=127.0.0.1;Port=3307;Database=tutoring;User ID=tutoring;Password=tutoring;CharSet=utf8mb4";

        /// <summary>
        /// One client per Site, so every request made through this Site shares the cookie jar
        /// below.
        /// </summary>
        readonly HttpClient client;
        /// <summary>
        /// Public so tests can read cookies the site set or cleared, such as after
        /// ClearCookies.aspx.
        /// </summary>
        public readonly CookieContainer Cookies = new CookieContainer();
        /// <summary>
        /// Text of the last page read by Get, Post or PostBack; GetBytes leaves it unchanged.
        /// PostBack reads its hidden fields from here, so it needs a page read first.
        /// </summary>
        public string Html;

        public Site(string baseUrl)
        {
            client = new HttpClient(new HttpClientHandler { CookieContainer = Cookies }) { BaseAddress = new System.Uri(baseUrl) };
            // Every request carries the site's base address as Referrer, whatever page is fetched.
            client.DefaultRequestHeaders.Referrer = client.BaseAddress; // as a browser on the site's own pages
        }

        /// <summary>
        /// Blocks on the async call; GetStringAsync throws on a non-success status, so a missing
        /// page fails the test here.
        /// </summary>
        public string Get(string path)
        {
            return Html = client.GetStringAsync(path).Result;
        }

        public byte[] GetBytes(string path)
        {
            return client.GetByteArrayAsync(path).Result;
        }

        /// <summary>
        /// Sends the fields url-encoded and stores the response text in Html whatever its status.
        /// </summary>
        public string Post(string path, IDictionary<string, string> fields)
        {
            return Html = client.PostAsync(path, new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result;
        }

        /// <summary>Posts the page last read back to itself with its hidden fields and the given ones.</summary>
        public string PostBack(string path, IDictionary<string, string> fields, string fileField = null, byte[] file = null)
        {
            // Hidden inputs are matched only where type="hidden" comes before the closing bracket,
            // in double quotes; a hidden input with no value attribute gets an empty string.
            var all = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(Html, "<input[^>]*type=\"hidden\"[^>]*>"))
            {
                var name = Regex.Match(m.Value, "name=\"([^\"]+)\"");
                var value = Regex.Match(m.Value, "value=\"([^\"]*)\"");
                if (name.Success) all[name.Groups[1].Value] = WebUtility.HtmlDecode(value.Groups[1].Value);
            }
            // Given fields overwrite hidden ones of the same name, for example a test-supplied
            // __EVENTTARGET.
            foreach (var f in fields) all[f.Key] = f.Value;
            // Without a file the post stays url-encoded; with one, all fields go as multipart
            // parts and the file is sent under fileField with the name photo.jpg.
            if (file == null) return Post(path, all);
            var content = new MultipartFormDataContent();
            foreach (var f in all) content.Add(new StringContent(f.Value), f.Key);
            content.Add(new ByteArrayContent(file), fileField, "photo.jpg");
            return Html = client.PostAsync(path, content).Result.Content.ReadAsStringAsync().Result;
        }

        /// <summary>A visitor who chose 上海市 as the area.</summary>
        public static Site InShanghai()
        {
            var site = new Site(Web);
            // Selecting the area through the Ajax page must answer with "OK"; the area is
            // percent-encoded as UTF-8 in the query.
            StringAssert.Contains("OK", site.Get("/Ajax/SelectArea.aspx?Flag=1&Area=" + System.Uri.EscapeDataString("上海市")));
            return site;
        }

        /// <summary>A student registered in Shanghai through StudentRegister.aspx; the site stays logged in.</summary>
        public static Site NewStudent(string name, string password)
        {
            var site = InShanghai();
            // The register page is read first so PostBack has its hidden fields.
            site.Get("/StudentRegister.aspx");
            site.PostBack("/StudentRegister.aspx", new Dictionary<string, string> {
                { "__EVENTTARGET", "Button1" }, { "UserName", name }, { "Password", password }, { "Password2", password },
                { "RealName", "学员" + name }, { "Email", name + "@example.com" }, { "Gender", "true" },
                { "rbStudentType", "student" }, { "Address", "徐汇区" }, { "PhoneNumber", "13800000000" } });
            return site;
        }

        /// <summary>A teacher in Shanghai teaching 小学数学 in 徐汇区, registered through Register2 and RegisterEdit; the site stays logged in.</summary>
        public static Site NewTeacher(string name, string password)
        {
            var site = InShanghai();
            site.Get("/Register2.aspx");
            site.PostBack("/Register2.aspx", new Dictionary<string, string> {
                { "UserName", name }, { "LoginPassword", password }, { "LoginPassword2", password },
                { "rbnUserStanding", "1" }, { "submitbtnR2.x", "1" }, { "submitbtnR2.y", "1" } });
            // The lazy match takes the value of the first option after the ddlStanding name, in
            // the page that came back from Register2.
            var standing = Regex.Match(site.Html, "name=\"ddlStanding\"[\\s\\S]*?<option value=\"([^\"]+)\"").Groups[1].Value;
            // The subject is posted by its database ID with a trailing comma, the same list form
            // as CanTeachAddress.
            var science = Scalar("select ID from CanTeachScience where CanTeachScienceName='小学数学'").ToString();
            // This post reuses the hidden fields of the Register2 response, so Register2 must
            // already have answered with the edit form.
            site.PostBack("/RegisterEdit.aspx", new Dictionary<string, string> {
                { "RealName", "教员" + name }, { "RbnGender", "1" }, { "Birthday", "1995" }, { "Profession", "数学" },
                { "ddlEducationDegree", "本科" }, { "ddlProvince", "310000" }, { "ddlSchool", "复旦大学" }, { "ddlStanding", standing },
                { "LiveAddress", "上海徐汇区" + name }, { "PhoneNumber", "13900000000" }, { "Email", name + "@example.com" },
                { "WorkAddress", "徐汇区" }, { "CanTeachScience", science + "," }, { "CanTeachAddress", "徐汇区," },
                { "Certification", "教师资格证" }, { "OnselfDescription", "耐心细致" + name }, { "TeachResume", "两年" }, { "rblResumeStatus", "网站公开简历" },
                { "ImageButton5.x", "1" }, { "ImageButton5.y", "1" } });
            StringAssert.Contains("注册成功", site.Html);
            return site;
        }

        /// <summary>What a browser posts from a page's form: its enabled fields as shown (text, checked
        /// boxes, selected options), then the given name/value pairs (a name also matches a field whose
        /// name ends in "$" + name).</summary>
        public static Dictionary<string, string> Form(string html, params string[] pairs)
        {
            var f = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(html, "<input[^>]*>"))
            {
                var name = Attribute(m.Value, "name");
                var type = (Attribute(m.Value, "type") ?? "text").ToLower();
                // Disabled fields and buttons of every kind are left out, as a browser would not
                // send them.
                if (name == null || Regex.IsMatch(m.Value, "\\sdisabled") || type == "submit" || type == "button" || type == "image" || type == "file" || type == "reset") continue;
                if ((type == "checkbox" || type == "radio") && !Regex.IsMatch(m.Value, "\\schecked")) continue;
                // A checked box or radio with no value attribute posts "on"; a text field with no
                // value posts an empty string.
                f[name] = Attribute(m.Value, "value") ?? (type == "checkbox" || type == "radio" ? "on" : "");
            }
            foreach (Match m in Regex.Matches(html, "(<textarea[^>]*>)(.*?)</textarea>", RegexOptions.Singleline))
            {
                var name = Attribute(m.Groups[1].Value, "name");
                // A single leading line break inside the textarea is dropped before the text is
                // decoded.
                if (name != null) f[name] = WebUtility.HtmlDecode(Regex.Replace(m.Groups[2].Value, "^\r?\n", ""));
            }
            foreach (Match m in Regex.Matches(html, "(<select[^>]*>)(.*?)</select>", RegexOptions.Singleline))
            {
                var name = Attribute(m.Groups[1].Value, "name");
                var options = Regex.Matches(m.Groups[2].Value, "<option([^>]*)>");
                // Multi-select lists and lists without options are skipped entirely.
                if (name == null || options.Count == 0 || Regex.IsMatch(m.Groups[1].Value, "\\smultiple")) continue;
                Match chosen = options[0];
                // The last option marked selected wins; if none is marked, the first option is
                // used.
                foreach (Match o in options) if (Regex.IsMatch(o.Value, "\\sselected")) chosen = o;
                f[name] = Attribute(chosen.Value, "value") ?? "";
            }
            // Names include the inputs skipped above, such as buttons, so a pair can name a submit
            // button by its short name.
            var names = new List<string>(f.Keys);
            foreach (Match m in Regex.Matches(html, "<input[^>]*\\sname=\"([^\"]+)\"")) names.Add(m.Groups[1].Value);
            // The pairs are read two at a time; a trailing name with no value is ignored.
            for (int i = 0; i + 1 < pairs.Length; i += 2)
            {
                var key = pairs[i];
                // An unknown short name such as "Price" becomes the last name ending in "$Price",
                // for example "ctl00$ContentPlaceHolder1$Price"; if none ends that way, it is
                // added as given.
                if (!f.ContainsKey(key)) foreach (var k in names) if (k.EndsWith("$" + pairs[i])) key = k;
                f[key] = pairs[i + 1];
            }
            return f;
        }

        static string Attribute(string tag, string name)
        {
            // Only double-quoted attributes preceded by whitespace are found; returns the decoded
            // value, or null when the attribute is absent.
            var m = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
            return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
        }

        public static object Scalar(string sql, params object[] values)
        {
            // A new connection is opened and disposed on each call.
            using (var c = new MySqlConnection(Db))
            {
                c.Open();
                var cmd = new MySqlCommand(sql, c);
                // Values are bound in order as @p0, @p1 and so on, so the SQL must use those
                // names.
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
                // Returns the first column of the first row, null when there are no rows (a test
                // relies on this for an order that was not stored), or null for statements that
                // return no rows.
                return cmd.ExecuteScalar();
            }
        }
    }
}
